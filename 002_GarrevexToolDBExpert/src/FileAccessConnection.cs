/*
 * Keeps ConnectionInfo records in one file as consecutive BinaryFormatter payloads. Init empties
 * or creates the file, each Write appends one record, and Read deserializes records until the
 * stream ends. Calling Write without Init first adds to whatever the file already holds.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Garrevex.Tool.DBExpert
{
	/// <summary>
	/// FileAccessConnection 的摘要说明。
	/// </summary>
	public class FileAccessConnection:IAccessConnection
	{
		/// <summary>
		/// 存储数据的文件名
		/// </summary>
		private string _fileName;

		/// <summary>
		/// 二进制格式化组件
		/// </summary>
		private BinaryFormatter _formatter;

		public FileAccessConnection(string fileName)
		{
			_fileName=fileName;
			_formatter=new BinaryFormatter();
		}


		public void Init()
		{
			// Opening without append truncates an existing file to zero length.
			StreamWriter streamWriter=new StreamWriter(_fileName);
			streamWriter.Close();
		}


		public void Write(ConnectionInfo info)
		{
			StreamWriter streamWriter=new StreamWriter(_fileName,true);
			_formatter.Serialize(streamWriter.BaseStream,info);
			streamWriter.Close();
		}


		public ConnectionInfo[] Read()
		{						
			StreamReader streamReader;
			try				
			{
				streamReader=new StreamReader(_fileName);
			}
			catch(FileNotFoundException)
			{
				// A missing file yields null, while an existing empty file yields an empty array.
				return null;
			}

			ArrayList reArry=new ArrayList();
			object tempObj;
			
			try
			{
				while(true)
				{
					if (streamReader.BaseStream.Length == streamReader.BaseStream.Position)
					{
						break;
					}

					tempObj=_formatter.Deserialize(streamReader.BaseStream);

					if (tempObj is ConnectionInfo)
					{
						reArry.Add(tempObj);
					}
					else if(tempObj==null)
					{
						break;
					}
				}
			}
			catch(Exception)
			{
				// Any failure while reading discards the records read so far and returns null.
				streamReader.Close();
				return null;				
			}			
			finally
			{
				streamReader.Close();
			}

			return (ConnectionInfo[])reArry.ToArray(typeof(ConnectionInfo));
		}		
	}
}
