/*
 * A last-in, first-out stack of characters kept in a string whose last character is the top. Push
 * appends a character, Pop removes and returns the last one, and Peek and Pop throw
 * InvalidOperationException on an empty stack. Count and IsEmpty read the string's length.
 */
using System;
namespace Garrevex.Data.Parser
{
	public class CharStack
	{
		private string innerData;

		public CharStack()
		{
			innerData="";
		}

		public char Peek()
		{
			if(innerData.Length>0)
			{
				return innerData[innerData.Length-1];
			}
			else
			{
				throw new InvalidOperationException("Stack is empty");
			}		
		}

		public void Push(char ch)
		{
			innerData+=ch;
		}
	
		public char Pop()
		{		

			if(innerData.Length>0)
			{
				char ret=innerData[innerData.Length-1];
				if(innerData.Length>1)
				{
					innerData=innerData.Substring(0,innerData.Length-1);
				}
				else
				{
					innerData="";
				}
				return ret;
			}
			else
			{
				throw new InvalidOperationException("Stack is empty");
			}
		}

		public bool IsEmpty
		{
			get
			{
				return innerData.Length==0;
			}
		}

		public int Count
		{
			get
			{
				return innerData.Length;
			}
		}
	}
}
