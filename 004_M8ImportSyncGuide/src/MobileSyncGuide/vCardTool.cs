using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;

namespace MobileSyncGuide
{
	/// <summary>
	/// 电子名片内部字段项集合。
	/// </summary>
	[Serializable]
	public partial class ItemCollection : IEnumerable
	{
		/// <summary>
		/// Always non-null after construction.
		/// </summary>
		List<Item> m_pItems = null;
		
		/// <summary>
		/// API 私有函数。
		/// </summary>
		internal ItemCollection()
		{
			m_pItems = new List<Item>();
		}

		//FUNC void vCardTool::Items.Remove(Item item)
		/// <summary>
		/// 删除一个字段项。
		/// </summary>
		/// <param name="item"></param>
		public void Remove(Item item)
		{
			// Item does not override Equals, so only the same instance is removed. An item not in
			// the list is ignored.
			m_pItems.Remove(item);
		}

		//FUNC void vCardTool::Items.Clear()
		/// <summary>
		/// 清除所有的字段。
		/// </summary>
		public void Clear()
		{
			m_pItems.Clear();
		}
		
		//PROP int vCardTool::Items.Count
		/// <summary>
		/// 获取字段总数。
		/// </summary>
		public int Count
		{
			get{ return m_pItems.Count; }
		}
	}

	/// <summary>
	/// 寄送地址集合。
	/// </summary>
	[Serializable]
	public partial class DeliveryAddressCollection : IEnumerable
	{
		vCardTool m_pOwner = null;
		List<DeliveryAddress> m_pCollection = null;

		/// <summary>
		/// API 内部构造函数。
		/// </summary>
		/// <param name="owner"></param>
		internal DeliveryAddressCollection(vCardTool owner)
		{
			m_pOwner = owner;
			m_pCollection = new List<DeliveryAddress>();

			// Built once from the owner's ADR fields, one address per field. Later changes to the
			// owner's Items are not reflected here.
			Item[] Items = owner.Items.Get("ADR");
			foreach(Item itemx in Items)
			{
				m_pCollection.Add(DeliveryAddress.Parse(itemx));
			}
		}

		//PROP int vCardTool::DeliveryAddresses.Count
		/// <summary>
		/// 获取列表中“寄送地址”条目的数目。
		/// </summary>
		public int Count
		{
			get{return m_pCollection.Count;}
		}

		//PROP DeliveryAddress vCardTool::DeliveryAddresses.get_Items(int index)
		/// <summary>
		/// 根据索引位置获取某个“寄送地址”对象。
		/// </summary>
		public DeliveryAddress this[int index]
		{
			get
			{
				// An index at or past Count returns null. A negative index still throws
				// ArgumentOutOfRangeException from List.
				if(index < m_pCollection.Count) return m_pCollection[index];
				else return null;
			}
		}
	}

	//CLASS PhoneNumberCollection 电话号码列表
	//the following is a collection class to hold PhoneNumber instances.
	/// <summary>
	/// 电话号码列表。
	/// </summary>
	[Serializable]
	public partial class PhoneNumberCollection : IEnumerable
	{
		vCardTool m_pOwner = null;
		List<PhoneNumber> m_pCollection = null;
		
		internal PhoneNumberCollection(vCardTool owner)
		{
			m_pOwner = owner;
			m_pCollection = new List<PhoneNumber>();

			// Built once from the owner's TEL fields, one number per field. Later changes to Items
			// are not reflected.
			Item[] Items = owner.Items.Get("TEL");
			foreach(Item itemx in Items)
			{
				m_pCollection.Add(PhoneNumber.Parse(itemx));
			}
		}

		//PROP int vCardTool::PhoneNumbers.Count
		/// <summary>
		/// 获取电话号码总数。
		/// </summary>
		public int Count
		{
			get{return m_pCollection.Count;}
		}
	}

	//CLASS EmailAddressCollection 电子邮件地址列表
	//CLASS to hold EmailAddress instances.
	/// <summary>
	/// 邮件地址列表。
	/// </summary>
	[Serializable]
	public partial class EmailAddressCollection : IEnumerable
	{
		vCardTool m_pOwner = null;
		List<EmailAddress> m_pCollection = null;

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="owner">对象所属vCardTool实例</param>
		internal EmailAddressCollection(vCardTool owner)
		{
			m_pOwner = owner;
			m_pCollection = new List<EmailAddress>();

			// Built once from the owner's EMAIL fields, one address per field. Later changes to
			// Items are not reflected.
			Item[] Items = owner.Items.Get("EMAIL");
			foreach(Item itemx in Items)
			{
				m_pCollection.Add(EmailAddress.Parse(itemx));
			}			
		}

		//PROP int vCardTool:EmailAddresses.Count:
		/// <summary>
		/// 获取电子邮件条目的数目。
		/// </summary>
		public int Count
		{
			get{return m_pCollection.Count;}
		}

		//PROP EmailAddress vCardTool:EmailAddresses.get Items(int index)
		/// <summary>
		/// 通过索引位置获取某个“电子邮箱”对象。
		/// </summary>
		public EmailAddress this[int index]
		{
			get
			{
				// An index at or past Count returns null. A negative index still throws
				// ArgumentOutOfRangeException from List.
				if(index < m_pCollection.Count) return m_pCollection[index];
				else return null;
			}
		}
	}

	//CLASS Item 电子名片中的字段
	//the following class provides a storage container to hold the string data read from the file
	/// <summary>
	/// 电子名片字段。
	/// </summary>
	[Serializable]
	public class Item
	{
		/// <summary>
		/// Raw strings of one field. Name is fixed after construction, while the parameters and
		/// value can be replaced.
		/// </summary>
		string m_Name = "";
		string m_Parameters = "";
		string m_Value = "";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="name"></param>
		/// <param name="parameters"></param>
		/// <param name="value"></param>
		public Item(string name, string parameters, string value)
		{
			m_Name = name;
			m_Parameters = parameters;
			m_Value = value;
		}

		//PROP string vCardTool::Items::Name
		/// <summary>
		/// 该字段的名称。
		/// </summary>
		public string Name
		{
			get{return m_Name;}
		}

		//SET string vCardTool::Items::ParametersString
		/// <summary>
		/// 该字段的参数。
		/// </summary>
		public string ParametersString
		{
			get{return m_Parameters;}
			set{m_Parameters = value;}
		}

		//SET string vCardTool::Items::Value
		/// <summary>
		/// 该字段的值。
		/// </summary>
		public string Value
		{
			get{return m_Value;}
			set{m_Value = value;}
		}
	}
}
