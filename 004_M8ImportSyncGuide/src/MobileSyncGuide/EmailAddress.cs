using System;

namespace MobileSyncGuide
{
	/// <summary>
	/// 电子邮件地址。
	/// </summary>
	[Serializable]
	public partial class EmailAddress
	{
		Item m_pItem = null;
		EmailAddressType_enum m_Type = EmailAddressType_enum.Internet;
		string m_EmailAddress = "";

		/// <summary>
		/// 构造函数。
		/// </summary>
		/// <param name="item">所属字段</param>
		/// <param name="type">邮件地址类型</param>
		/// <param name="emailAddress">邮件地址</param>
		internal EmailAddress(Item item, EmailAddressType_enum type, string emailAddress)
		{
			m_pItem = item;
			m_Type = type;
			m_EmailAddress = emailAddress;
		}

		/// <summary>
		/// 获取所属字段。
		/// </summary>
		public Item Item
		{
			get{return m_pItem;}
		}

		/// <summary>
		/// 获取或设置邮件地址类型。
		/// </summary>
		public EmailAddressType_enum EmailType
		{
			get{return m_Type;}
			set{m_Type = value;}
		}

		/// <summary>
		/// 获取或设置邮件地址。
		/// </summary>
		public string Email
		{
			get{return m_EmailAddress;}
			set{m_EmailAddress = value;}
		}
	}
}
