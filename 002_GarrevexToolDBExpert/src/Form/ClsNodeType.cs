/*
 * Encodes each tree-node kind as an integer whose hex digits spell out its path from the root, and
 * derives depth, first child and parent by arithmetic on those digits. Connection is 0x10000000,
 * UserOrDB adds 0x01000000, FolderOfTable adds 0x10000, Table adds 0x1000, FolderOfColumn adds
 * 0x100 and Column adds 0x10. GetLevel reads the depth, and GetFirstChild and GetFather add or
 * remove the digit for that depth. ToEnumObjectType maps database-object nodes to EnumObjectType.
 */
using System;
using Garrevex.Data;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// ClsNodeType 的摘要说明。
	/// </summary>
	internal class ClsNodeType
	{
		internal enum EnumNodeType
		{
			None=0,

			#region 第一层
			Connection=268435456,
			#endregion

			#region 第二层
			UserOrDB=285212672,
			#endregion

			#region 第三层
			//用户
			FolderOfTable=285278208,
			FolderOfView=285343744,
			FolderOfSystemTable=285409280,
			FolderOfSynonym=285474816,
			FolderOfSelfFunction=285540352,
			FolderOfProcedure=285605888,
			FolderOfPackage=285671424,
			FolderOfSequence=285736960,
			FolderOfCluster=285802496,

			//系统
			FolderOfFixedTable=301989888,
			FolderOfBuiltInFunction=318767104,
			#endregion

			#region 第四层
			//用户
			Table=285282304,
			View=285347840,
			SystemTable=285413376,
			Synonym=285478912,
			SelfFunction=285544448,
			Procedure=285609984,
			Package=285675520,
			Sequence=285741056,
			Cluster=285806592,

			//系统
			FixedTable=302055424,
			CatalogOfBuiltInFunction=318832640,
			#endregion

			#region 第五层

			//文件夹
			FolderOfColumn=285282560,
			FolderOfIndex=285282816,
			FolderOfForeignKey=285283072,
			FolderOfTrigger=285283328,
			FolderOfRelativity=285283584,
			FolderOfParameter=285544704,
			FolderOfMember=285675776,
			FolderOfIndexOfCluster=285806848,
			FolderOfTableOfCluster=285807104,
			FolderOfParaOfPack=285675793,

			//系统
			BuiltInFunction=318836736,
			#endregion

			#region 第六层
			Column=285282576,
			Index=285282832,
			ForeignKey=285283088,
			Trigger=285283344,
			Relativity=285283600,
			Parameter=285544720,
			Member=285675792,
			IndexOfCluster=285806864,
			TableOfCluster=285807120,
			#endregion
		}


		internal enum EnumNodeLevel
		{
			ZeroLevel=268435456,
			ZeroLevelMax=1879048192,
			OneLevel=16777216,
			OneLevelMax=251658240,
			TwoLevel=65536,
			TwoLevelMax=16711680,
			ThreeLevel=4096,
			ThreeLevelMax=61440,
			FourLevel=256,
			FourLevelMax=3840,
			FiveLevel=16,
			FiveLevelMax=240,
			SixLevel=1,
			SixLevelMax=15
		}


		/// <summary>
		/// Tests digit masks from the deepest level up and returns the first that is non-zero.
		/// Column (0x11011110) gives 5, Table (0x11011000) gives 3 and Connection gives 0. The
		/// lowest hex digit is never tested, and None also reports 0.
		/// </summary>
		internal static int GetLevel(EnumNodeType nodeType)
		{
			int _NodeValue=(int)nodeType;
			int _Result=(int)EnumNodeLevel.FiveLevelMax;

			//5
			if ((_NodeValue&_Result)>0)
			{
				return 5;
			}

			//4
			_Result=(int)EnumNodeLevel.FourLevelMax;
			if ((_NodeValue&_Result)>0)
			{
				return 4;
			}

			//3
			_Result=(int)EnumNodeLevel.ThreeLevelMax;
			if ((_NodeValue&_Result)>0)
			{
				return 3;
			}

			//2
			_Result=(int)EnumNodeLevel.TwoLevelMax;
			if ((_NodeValue&_Result)>0)
			{
				return 2;
			}

			//1
			_Result=(int)EnumNodeLevel.OneLevelMax;
			if ((_NodeValue&_Result)>0)
			{
				return 1;
			}

			//0
			return 0;
		}


		/// <summary>
		/// Adds a 1 in the digit just below the node's level, so Table (level 3) plus 256 gives
		/// FolderOfColumn. Level 5 has no child and yields None, while None itself counts as level
		/// 0 and yields 16777216, which no member names.
		/// </summary>
		internal static EnumNodeType GetFirstChild(EnumNodeType nodeType)
		{
			int _Level=GetLevel(nodeType);
			if (_Level==4)
			{
				return nodeType+16;
			}
			else if (_Level==3)
			{
				return nodeType+256;
			}
			else if (_Level==2)
			{
				return nodeType+4096;
			}
			else if (_Level==1)
			{
				return nodeType+65536;
			}
			else if (_Level==0)
			{
				return nodeType+16777216;
			}
			else
			{
				return EnumNodeType.None;
			}
		}


		/// <summary>
		/// Subtracts the bits of the node's own level digit: Table &amp; 4096 removes 0x1000 to
		/// give FolderOfTable, and FolderOfIndex &amp; 0xF00 removes 0x200 to give Table. At levels
		/// 5 and 3 only the single 16 or 4096 bit is taken off, and at level 0 Connection becomes
		/// None.
		/// </summary>
		internal static EnumNodeType GetFather(EnumNodeType nodeType)
		{
			int _Level=GetLevel(nodeType);
			int _NodeValue=(int)nodeType;
			int _Result;
			if (_Level==5)
			{
				_Result=_NodeValue&16;
				return (EnumNodeType)((int)_NodeValue)-_Result;
			}
			else if (_Level==4)
			{
				_Result=_NodeValue&(int)EnumNodeLevel.FourLevelMax;
				return (EnumNodeType)((int)_NodeValue)-_Result;
			}
			else if (_Level==3)
			{
				_Result=_NodeValue&4096;
				return (EnumNodeType)((int)_NodeValue)-_Result;
			}
			else if (_Level==2)
			{
				_Result=_NodeValue&(int)EnumNodeLevel.TwoLevelMax;
				return (EnumNodeType)((int)_NodeValue)-_Result;
			}
			else if (_Level==1)
			{
				_Result=_NodeValue&(int)EnumNodeLevel.OneLevelMax;
				return (EnumNodeType)((int)_NodeValue)-_Result;
			}
			else if (_Level==0)
			{
				_Result=_NodeValue&268435456;
				return (EnumNodeType)((int)_NodeValue)-_Result;
			}
			else
			{
				return EnumNodeType.None;
			}
		}


		/// <summary>
		/// SystemTable maps to Table too; folders, columns, FixedTable and the built-in function
		/// nodes fall to None.
		/// </summary>
		internal static EnumObjectType ToEnumObjectType(EnumNodeType nodeType)
		{
			switch (nodeType)
			{
				case EnumNodeType.Table:
				case EnumNodeType.SystemTable:
					return EnumObjectType.Table;

				case EnumNodeType.View:
					return EnumObjectType.View;

				case EnumNodeType.Synonym:
					return EnumObjectType.Synonym;

				case EnumNodeType.SelfFunction:
					return EnumObjectType.SelfFunction;

				case EnumNodeType.Procedure:
					return EnumObjectType.Procedure;

				case EnumNodeType.Package:
					return EnumObjectType.Package;

				case EnumNodeType.Cluster:
					return EnumObjectType.Cluster;

				case EnumNodeType.Sequence:
					return EnumObjectType.Sequence;

				default:
					return EnumObjectType.None;
			}
		}
	}
}
