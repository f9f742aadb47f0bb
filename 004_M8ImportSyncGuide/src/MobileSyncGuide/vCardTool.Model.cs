using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MobileSyncGuide
{
	/// <summary>
	/// 电话号码类型（vCard TEL 参数）。
	/// </summary>
	[Flags]
	public enum PhoneNumberType_enum
	{
		Preferred = 1, Home = 2, Work = 4, Msg = 8, Voice = 16, Fax = 32, Cellular = 64, Video = 128,
		Pager = 256, BBS = 512, Modem = 1024, Car = 2048, ISDN = 4096, PCS = 8192
	}

	/// <summary>
	/// 邮件地址类型（vCard EMAIL 参数）。
	/// </summary>
	[Flags]
	public enum EmailAddressType_enum
	{
		Preferred = 1, Internet = 2, X400 = 4, Home = 8, Work = 16
	}

	/// <summary>
	/// 寄送地址类型（vCard ADR 参数）。
	/// </summary>
	[Flags]
	public enum DeliveryAddressType_enum
	{
		Preferred = 1, Home = 2, Work = 4, Domestic = 8, International = 16, Postal = 32, Parcel = 64
	}

	/// <summary>
	/// 一张电子名片（vCard 2.1）：字段项，以及由字段项得出的电话、邮件、地址列表。
	/// </summary>
	[Serializable]
	public class vCardTool
	{
		ItemCollection m_pItems = new ItemCollection();
		DeliveryAddressCollection m_pAddresses = null;
		PhoneNumberCollection m_pPhoneNumbers = null;
		EmailAddressCollection m_pEmailAddresses = null;

		public ItemCollection Items
		{
			get{return m_pItems;}
		}

		public DeliveryAddressCollection DeliveryAddresses
		{
			// Created on first access and bound to this card.
			get{return m_pAddresses ?? (m_pAddresses = new DeliveryAddressCollection(this));}
		}

		public PhoneNumberCollection PhoneNumbers
		{
			get{return m_pPhoneNumbers ?? (m_pPhoneNumbers = new PhoneNumberCollection(this));}
		}

		public EmailAddressCollection EmailAddresses
		{
			get{return m_pEmailAddresses ?? (m_pEmailAddresses = new EmailAddressCollection(this));}
		}

		/// <summary>
		/// 第一个名为 name 的字段的值，没有时为空串；设置时替换或添加该字段。
		/// </summary>
		public string this[string name]
		{
			get
			{
				Item[] items = m_pItems.Get(name);
				// A missing field reads as an empty string, not null.
				return items.Length > 0 ? items[0].Value : "";
			}
			set
			{
				Item[] items = m_pItems.Get(name);
				// Only the first matching field is changed; any later duplicates keep their old
				// values.
				if(items.Length > 0) items[0].Value = value;
				else m_pItems.Add(name, "", value);
			}
		}

		/// <summary>
		/// 解析一张名片的文本（折行、QUOTED-PRINTABLE 与 \n 转义均还原）。
		/// </summary>
		public static vCardTool Parse(string text)
		{
			vCardTool card = new vCardTool();
			// CRLF is normalized first so the soft-break ("=\n") and folding ("\n " / "\n\t")
			// patterns match; removing them rejoins each continued line before the split.
			string[] lines = text.Replace("\r\n", "\n").Replace("=\n", "").Replace("\n ", "").Replace("\n\t", "").Split('\n');
			foreach(string line in lines)
			{
				int colon = line.IndexOf(':');
				if(colon <= 0) continue;
				string head = line.Substring(0, colon);
				string value = line.Substring(colon + 1);
				int semi = head.IndexOf(';');
				string name = semi < 0 ? head : head.Substring(0, semi);
				string parameters = semi < 0 ? "" : head.Substring(semi + 1);
				// BEGIN, END and VERSION are dropped because ToString always writes its own, so a
				// parse/print round trip does not duplicate them.
				if(name.Equals("BEGIN", StringComparison.OrdinalIgnoreCase) || name.Equals("END", StringComparison.OrdinalIgnoreCase) || name.Equals("VERSION", StringComparison.OrdinalIgnoreCase)) continue;
				// Quoted-printable is decoded before the "\n" unescape on the next line.
				if(parameters.ToUpper().Contains("QUOTED-PRINTABLE")) value = DecodeQuotedPrintable(value);
				card.Items.Add(name.ToUpper(), parameters, value.Replace("\\n", "\n"));
			}
			return card;
		}

		/// <summary>
		/// 读取一个 .vcf 文件（UTF-8）。
		/// </summary>
		public static vCardTool FromFile(string fileName)
		{
			return Parse(VFileReader.ReadFileAsUTF8(fileName));
		}

		/// <summary>
		/// 写为 UTF-8 的 .vcf 文件。
		/// </summary>
		public void ToFile(string fileName)
		{
			// UTF8Encoding(false) writes the file without a byte-order mark.
			File.WriteAllText(fileName, ToString(), new UTF8Encoding(false));
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("BEGIN:VCARD\r\nVERSION:2.1\r\n");
			foreach(Item item in m_pItems)
			{
				sb.Append(item.Name);
				if(item.ParametersString.Length > 0) sb.Append(';').Append(item.ParametersString);
				// "\r\n" is replaced before "\n" so a CRLF becomes one "\n" escape, not "\r" plus
				// an escape. This keeps each value on one line.
				sb.Append(':').Append(item.Value.Replace("\r\n", "\\n").Replace("\n", "\\n")).Append("\r\n");
			}
			return sb.Append("END:VCARD\r\n").ToString();
		}

		static string DecodeQuotedPrintable(string value)
		{
			List<byte> bytes = new List<byte>();
			for(int i = 0; i < value.Length; i++)
			{
				// Only "=" followed by two hex digits is an escape; any other "=" is kept as a
				// literal character. For example, "=41" becomes byte 0x41.
				if(value[i] == '=' && i + 2 < value.Length && Uri.IsHexDigit(value[i + 1]) && Uri.IsHexDigit(value[i + 2]))
				{
					bytes.Add(Convert.ToByte(value.Substring(i + 1, 2), 16));
					i += 2;
				}
				else bytes.AddRange(Encoding.UTF8.GetBytes(value[i].ToString()));
			}
			// Byte runs that are not valid UTF-8 come back as U+FFFD replacement characters.
			return Encoding.UTF8.GetString(bytes.ToArray());
		}

		/// <summary>
		/// 参数串（"TYPE=HOME,VOICE" 或 "HOME;VOICE"）中的类型名（大写）。
		/// </summary>
		internal static List<string> ParameterTypes(string parameters)
		{
			List<string> types = new List<string>();
			foreach(string p in parameters.ToUpper().Split(';', ','))
			{
				// A "TYPE=" prefix is stripped, and other key=value parameters are dropped by the
				// '=' check. "TYPE=HOME,VOICE;CHARSET=UTF-8" gives HOME and VOICE.
				string t = p.StartsWith("TYPE=") ? p.Substring(5) : p;
				if(t.Length > 0 && t.IndexOf('=') < 0) types.Add(t);
			}
			return types;
		}

		/// <summary>
		/// 由标志得出参数串，例如 Home|Voice 得 "HOME;VOICE"；names 与枚举值按位对应。
		/// </summary>
		internal static string TypeParameters(int flags, string[] names)
		{
			List<string> list = new List<string>();
			for(int i = 0; i < names.Length; i++)
				if((flags & (1 << i)) != 0) list.Add(names[i]);
			return string.Join(";", list.ToArray());
		}

		/// <summary>
		/// Unknown type names are ignored. When nothing matches, the result is the caller's
		/// default: Voice for phones, Internet for email, 0 for addresses.
		/// </summary>
		internal static int TypeFlags(string parameters, string[] names, int none)
		{
			int flags = 0;
			foreach(string t in ParameterTypes(parameters))
			{
				int i = Array.IndexOf(names, t);
				if(i >= 0) flags |= 1 << i;
			}
			return flags == 0 ? none : flags;
		}
	}

	public partial class ItemCollection
	{
		/// <summary>
		/// 名为 name 的全部字段（不分大小写）。
		/// </summary>
		public Item[] Get(string name)
		{
			return m_pItems.FindAll(delegate(Item i) { return i.Name.Equals(name, StringComparison.OrdinalIgnoreCase); }).ToArray();
		}

		/// <summary>
		/// 添加一个字段项。
		/// </summary>
		public Item Add(string name, string parameters, string value)
		{
			Item item = new Item(name, parameters, value);
			m_pItems.Add(item);
			return item;
		}

		public IEnumerator GetEnumerator()
		{
			return m_pItems.GetEnumerator();
		}
	}

	/// <summary>
	/// 寄送地址（ADR：邮政信箱;扩展地址;街道;城市;省/州;邮编;国家）。
	/// </summary>
	[Serializable]
	public class DeliveryAddress
	{
		internal static readonly string[] TypeNames = { "PREF", "HOME", "WORK", "DOM", "INTL", "POSTAL", "PARCEL" };

		Item m_pItem = null;
		string[] m_Parts = new string[7];

		internal DeliveryAddress(Item item, DeliveryAddressType_enum type, string[] parts)
		{
			m_pItem = item;
			AddressType = type;
			// Parts are padded or cut to exactly seven components; missing ones become "".
			for(int i = 0; i < m_Parts.Length; i++) m_Parts[i] = i < parts.Length ? parts[i] : "";
		}

		public Item Item
		{
			get{return m_pItem;}
		}

		public DeliveryAddressType_enum AddressType { get; set; }
		public string Street { get{return m_Parts[2];} }
		public string Locality { get{return m_Parts[3];} }
		public string Region { get{return m_Parts[4];} }
		public string PostalCode { get{return m_Parts[5];} }
		public string Country { get{return m_Parts[6];} }

		internal static DeliveryAddress Parse(Item item)
		{
			return new DeliveryAddress(item, (DeliveryAddressType_enum)vCardTool.TypeFlags(item.ParametersString, TypeNames, 0), item.Value.Split(';'));
		}
	}

	public partial class DeliveryAddressCollection
	{
		/// <summary>
		/// 添加一个寄送地址，并写入名片的字段项。
		/// </summary>
		public DeliveryAddress Add(DeliveryAddressType_enum type, string street, string locality, string region, string postalCode, string country)
		{
			// The PO box and extended-address components are always written empty.
			string[] parts = { "", "", street, locality, region, postalCode, country };
			// The ADR field is added to the card's Items first, and the new address keeps that
			// Item.
			DeliveryAddress address = new DeliveryAddress(m_pOwner.Items.Add("ADR", vCardTool.TypeParameters((int)type, DeliveryAddress.TypeNames), string.Join(";", parts)), type, parts);
			m_pCollection.Add(address);
			return address;
		}

		public IEnumerator GetEnumerator()
		{
			return m_pCollection.GetEnumerator();
		}
	}

	public partial class PhoneNumberCollection
	{
		/// <summary>
		/// 添加一个电话号码，并写入名片的字段项。
		/// </summary>
		public PhoneNumber Add(PhoneNumberType_enum type, string number)
		{
			PhoneNumber phone = new PhoneNumber(m_pOwner.Items.Add("TEL", vCardTool.TypeParameters((int)type, PhoneNumber.TypeNames), number), type, number);
			m_pCollection.Add(phone);
			return phone;
		}

		public IEnumerator GetEnumerator()
		{
			return m_pCollection.GetEnumerator();
		}
	}

	public partial class EmailAddressCollection
	{
		/// <summary>
		/// 添加一个邮件地址，并写入名片的字段项。
		/// </summary>
		public EmailAddress Add(EmailAddressType_enum type, string email)
		{
			EmailAddress address = new EmailAddress(m_pOwner.Items.Add("EMAIL", vCardTool.TypeParameters((int)type, EmailAddress.TypeNames), email), type, email);
			m_pCollection.Add(address);
			return address;
		}

		public IEnumerator GetEnumerator()
		{
			return m_pCollection.GetEnumerator();
		}
	}

	public partial class PhoneNumber
	{
		internal static readonly string[] TypeNames = { "PREF", "HOME", "WORK", "MSG", "VOICE", "FAX", "CELL", "VIDEO", "PAGER", "BBS", "MODEM", "CAR", "ISDN", "PCS" };

		internal static PhoneNumber Parse(Item item)
		{
			return new PhoneNumber(item, (PhoneNumberType_enum)vCardTool.TypeFlags(item.ParametersString, TypeNames, (int)PhoneNumberType_enum.Voice), item.Value);
		}
	}

	public partial class EmailAddress
	{
		internal static readonly string[] TypeNames = { "PREF", "INTERNET", "X400", "HOME", "WORK" };

		internal static EmailAddress Parse(Item item)
		{
			return new EmailAddress(item, (EmailAddressType_enum)vCardTool.TypeFlags(item.ParametersString, TypeNames, (int)EmailAddressType_enum.Internet), item.Value);
		}
	}
}
