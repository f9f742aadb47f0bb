using System;

namespace MobileSyncGuide
{
	/// <summary>
	/// 电话号码。
	/// </summary>
	[Serializable]
	public partial class PhoneNumber
	{
		Item m_pItem = null;
		PhoneNumberType_enum m_Type = PhoneNumberType_enum.Voice;
		string m_Number = "";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="item">所属字段</param>
		/// <param name="type">号码类型</param>
		/// <param name="number">号码</param>
		internal PhoneNumber(Item item, PhoneNumberType_enum type, string number)
		{
			m_pItem = item;
			m_Type = type;
			m_Number = number;
		}

		/// <summary>
		/// 获取所属字段。
		/// </summary>
		public Item Item
		{
			get{return m_pItem;}
		}

		/// <summary>
		/// 获取或设置号码类型。
		/// </summary>
		public PhoneNumberType_enum NumberType
		{
			get{return m_Type;}
			set{m_Type = value;}
		}

		/// <summary>
		/// 获取或设置号码。
		/// </summary>
		public string Number
		{
			get{return m_Number;}
			set{m_Number = value;}
		}
	}
}
