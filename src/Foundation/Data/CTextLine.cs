/*
 * A keyed line of text, plus a typed collection of them whose methods forward to the base
 * collection and cast results back to CTextLine.
 */
using System;
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Foundation.Data
{
	public class CTextLine : CSafeCollectionItem
	{
		protected string m_Text;
		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
		
		public CTextLine(string Key, string Text) 
			: base(Key)
		{
			m_Text = Text;
		}
	}
	
	public class CTextLines : CSafeCollection
	{
		public int Add(CTextLine Item)
		{
			return base.Add(Item);
		}
		
		public void Insert(CTextLine Item, int Index)
		{
			base.Insert(Item, Index);
		}
		
		public void Remove(CTextLine Item)
		{
			base.Remove(Item);
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if the entry stored under this key is not a
		/// CTextLine.
		/// </summary>
		public new CTextLine Item(string Key)
		{
			return (CTextLine)(base.Item(Key));
		}
		
		public new CTextLine Item(int Index)
		{
			return (CTextLine)(base.Item(Index));
		}
		
		public bool Contains(CTextLine Item)
		{
			return base.Contains(Item);
		}
		
		public int IndexOf(CTextLine Item)
		{
			return base.IndexOf(Item);
		}
	}
}
