/*
 * A list of NdLogo that raises PropertyChanged and is exposed through the non-generic IList and
 * ICollection interfaces, whose members forward to its own typed members. The indexer setter calls
 * OnRemoveComplete for the slot being replaced, then stores the new logo and subscribes
 * ItemChanged to it.
 */
using System.Collections.Generic;
using System.Collections;

using System.ComponentModel;
namespace DalneVik.Skins
{
	/// <summary>
	/// 表示Logo的集合。
	/// </summary>
	public partial class NdLogoCollection : IList, INotifyPropertyChanged, IStreamSerializable
	{
		private List<NdLogo> logoList;
		/// <summary>
		/// Starts with an empty list.
		/// </summary>
		public NdLogoCollection()
		{
			logoList = new List<NdLogo>();
		}
		/// <summary>
		/// 获取集合中的Logo数量。
		/// </summary>
		public int Count
		{
			get { return logoList.Count; }
		}
		/// <summary>
		/// 获取或设置指定位置的Logo。
		/// </summary>
		/// <param name="index">Logo的位置。按照添加的顺序从零开始的指针。</param>
		/// <returns>位于当前 NdLogoCollection 的指定索引位置的 Logo。</returns>
		public NdLogo this[int index]
		{
			get { return logoList[index]; }
			set
			{
				// Called while the old logo is still at index, before the slot is overwritten.
				OnRemoveComplete(index);
				logoList[index] = value;
				// The new logo is watched like one that is added, so its changes reach the subscribers.
				if (value != null)
					value.PropertyChanged += new PropertyChangedEventHandler(ItemChanged);
			}
		}
		protected virtual void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(e);
		}
		#region IList Members

		int IList.Add(object value)
		{
			// A value that is not an NdLogo becomes null through the as cast and is passed to Add
			// as null.
			return Add(value as NdLogo);
		}
		void IList.Clear()
		{
			Clear();
		}

		bool IList.IsFixedSize
		{
			// The collection can grow and be written through IList.
			get { return false; }
		}

		bool IList.IsReadOnly
		{
			get { return false; }
		}

		void IList.RemoveAt(int index)
		{
			RemoveAt(index);
		}

		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				// A value that is not an NdLogo is stored as null through the as cast.
				this[index] = value as NdLogo;
			}
		}

		#endregion

		#region ICollection Members

		int System.Collections.ICollection.Count
		{
			get { return Count; }
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			// Not synchronized; SyncRoot is the collection itself.
			get { return false; }
		}

		object System.Collections.ICollection.SyncRoot
		{
			get { return this; }
		}
		#endregion
		#region INotifyPropertyChanged Members
		/// <summary>
		/// 属性已改变。
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion
	}
}
