/*
 * Parses a property-list file into a tree by scanning tags as text rather than with an XML parser.
 * plistDocument.Load reads the file, converts a binary plist to XML through a temporary file,
 * skips ahead to the <plist> tag and hands the text up to the last </plist> to plistNode. Each
 * plistNode uses a plistSeek cursor to split its content into child elements, builds child nodes
 * recursively and pairs each <key> with a following <string>, <true/> or <false/> into plistKey
 * entries. Positions passed between the classes are 1-based to suit the VisualBasic Strings.Mid,
 * InStr and InStrRev calls.
 */
using PriviZo.SDK.Utility;
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PriviZo.SDK.Utility
{
    /// <summary>
    /// plist文件類
    /// </summary>        
    public partial class plistDocument
    {
        /// <summary>
        /// 文檔標題
        /// </summary>
        private string m_Title;

        /// <summary>
        /// 返回文件的內部XML
        /// </summary>
        private string m_InnerXML;

        /// <summary>
        /// plist根節點
        /// </summary>
        private plistNode m_DocumentElement;

        /// <summary>
        /// 獲取文檔標題
        /// </summary>
        public string Title
        {
            get { return m_Title; }
        }

        /// <summary>
        /// 返回文件的內部XML
        /// </summary>
        public string InnerXML
        {
            get { return m_InnerXML; }
        }

        /// <summary>
        /// 返回plist根節點
        /// </summary>
        public plistNode DocumentElement
        {
            get { return m_DocumentElement; }
        }

        /// <summary>
        /// 預設構造
        /// </summary>
        public plistDocument()
        {
            m_Title = "";
            m_InnerXML = "";
            m_DocumentElement = null;
        }

        /// <summary>
        /// 構造函數即載入plist來源
        /// </summary>
        /// <param name="file">plist來源文檔</param>
        public plistDocument(string file)
        {
            m_Title = "";
            m_InnerXML = "";
            m_DocumentElement = null;

            this.Load(file);
        }

        /// <summary>
        /// 載入plist來源，根節點為plist標簽內的首個節點
        /// </summary>
        /// <param name="file">plist來源文檔</param>
        public void Load(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            // A binary plist begins with the ASCII bytes "bplist", which still show up when the
            // file is read as text.
            if (xml.StartsWith("bplist"))
            {
                // 二進制plist先經CoreFoundation轉為XML
                string tarFile = System.IO.Path.GetTempFileName();
                // GetTempFileName has already created an empty file at tarFile; the XML is read
                // back from that path, and the file is then deleted.
                CommonPlus.CFPropertyListToXML(ref file, ref tarFile);
                xml = System.IO.File.ReadAllText(tarFile);
                System.IO.File.Delete(tarFile);
            }

            // 跳過<?xml?>和<!DOCTYPE>，找到<plist>標簽
            plistSeek sk = new plistSeek(xml);
            string elem;
            // If no tag starts with <plist, the loop ends on an empty string and Title stays
            // empty.
            do
            {
                elem = sk.GetElement;
            }
            while (elem.Length > 0 && !elem.StartsWith("<plist"));

            // A start of -1 searches from the end; the result is the 1-based position of the last
            // </plist>, or 0 when there is none, in which case the text runs to its end.
            int j = Strings.InStrRev(xml, "</plist>", -1, Microsoft.VisualBasic.CompareMethod.Binary);
            if (j == 0)
            {
                j = xml.Length + 1;
            }
            m_InnerXML = xml;
            m_Title = elem.Trim(new char[] { '<', '>' });
            // For "<plist><dict/></plist>", SeekPosition is 8 and j is 15, so Mid takes 7
            // characters and the root node parses "<dict/>".
            m_DocumentElement = new plistNode(Strings.Mid(xml, sk.SeekPosition, j - sk.SeekPosition));
        }
    }

    /// <summary>
    /// plist節點類
    /// </summary>
    public class plistNode
    {
        /// <summary>
        /// 節點名稱
        /// </summary>
        private string m_Name;

        /// <summary>
        /// 記錄InnerXML內容
        /// </summary>
        private string m_InnerXML;

        /// <summary>
        /// 記錄節點完整XML內容
        /// </summary>
        private string m_FullXML;

        /// <summary>
        /// 標記是否有下級節點
        /// </summary>
        private bool m_HasChildNodes;

        /// <summary>
        /// 返回子節點集
        /// </summary>
        private List<plistNode> m_ChildNodes;

        /// <summary>
        /// Key和string記錄
        /// </summary>
        private List<plistKey> m_Keys;

        /// <summary>
        /// 返回節點名稱
        /// </summary>
        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// plist解析
        /// </summary>
        /// <param name="plist">當前plist內容</param>
        public plistNode(string plist)
        {
            m_Name = "";
            m_InnerXML = "";
            m_FullXML = "";

            m_HasChildNodes = false;
            m_ChildNodes = new List<plistNode>();
            m_Keys = new List<plistKey>();


            // 變數聲明
            plistSeek sk;
            int i;
            int j;
            int lastSeekPostion;
            // 最後搜索位置
            plistKey pl;
            bool isKey;
            // 指定當前Key

            sk = new plistSeek(plist);
            // Trimming '<', '>' and '/' turns "<dict>" into "dict" and "<true/>" into "true"; a
            // tag with attributes keeps them in the name.
            m_Name = sk.GetElement.Trim((new char[] { '<', '>', '/' }));

            i = sk.SeekPosition;
            j = 0;
            pl = null;
            isKey = false;
            m_HasChildNodes = false;
            m_ChildNodes = new List<plistNode>();
            m_Keys = new List<plistKey>();


            // 判斷是否存在內部XML
            if ((sk.GetNextElement).Length == 0)
            {
                j = i;
            }
            else if ((sk.GetNextElement).ToLower().StartsWith(("</" + m_Name.TrimStart('<')).ToLower()))
            {
                // InStr returns the 1-based position of the first "</". For "<key>Name</key>", i
                // is 6 and j is 10, so InnerXML is "Name".
                j = Strings.InStr(plist, "</", Microsoft.VisualBasic.CompareMethod.Binary);
            }
            else
            {
                // 開始求InnerXML處理
                string objVal;
                // 當前子節點標簽
                int nOffset;
                // 執行偏移量
                int lastCnt;
                plistNode childNode;
                // 獲取子節點


                // 遍歷所有同類子節點
                do
                {
                    objVal = "";
                    nOffset = 0;
                    // Each child's text begins here, including any whitespace before its tag.
                    lastSeekPostion = sk.SeekPosition;

                    lastCnt = 0;
                    // 比較找到結束標簽

                    do
                    {
                        string curElem = sk.GetElement;
                        // 當前子節點標簽

                        if ((objVal.Length == 0))
                        {
                            objVal = curElem;
                        }

                        // A self-closing first tag is a complete child by itself. Otherwise
                        // nOffset counts the exact opening-tag text against its closing tag, so
                        // nested same-named tags end at the matching close: <dict>, <dict>,
                        // </dict>, </dict> give 1, 2, 1, 0.
                        if ((objVal.ToLower().EndsWith("/>")))
                        {
                            nOffset = 0;
                        }
                        else if (curElem.ToLower() == objVal.ToLower())
                        {
                            nOffset++;
                        }
                        else if (curElem.ToLower() == ("</" + objVal.TrimStart('<')).ToLower())
                        {
                            nOffset--;
                        }
                    }
                    while (!(nOffset == 0 || sk.GetNextElement.Length == 0));
                    // 搜索結束位置

                    lastCnt = sk.SeekPosition;


                    // 序列化子節點
                    if ((lastCnt < plist.Length))
                    {
                        // The child's text runs from its start to just past its closing tag, and a
                        // new plistNode parses it recursively; only a child ending before the end
                        // of this node's text is stored.
                        childNode = new plistNode(Strings.Mid(plist, lastSeekPostion, lastCnt - lastSeekPostion));
                        m_ChildNodes.Add(childNode);
                        // HasChildNodes turns true when the first child is stored here.
                        if ((!m_HasChildNodes))
                        {
                            // 存在子節點
                            m_HasChildNodes = true;
                        }
                        // A key child starts a pending pair named by its inner text. A later key
                        // before any value replaces it, so keys whose value is an integer, date,
                        // array or dict never enter Keys, although the indexer still finds them.
                        if (System.String.Compare(childNode.Name.ToLower(), "key", System.StringComparison.Ordinal) == 0)
                        {
                            // key指定
                            pl = new plistKey();
                            pl.Name = childNode.InnerXML;
                            pl.Value = "";
                            isKey = true;
                        }
                        else if (System.String.Compare(childNode.Name.ToLower(), "string", System.StringComparison.Ordinal) == 0 && isKey)
                        {
                            pl.Value = childNode.InnerXML;
                            m_Keys.Add(pl);
                            isKey = false;
                        }

                        else if (System.String.Compare(childNode.Name.ToLower(), "true", System.StringComparison.Ordinal) == 0
                            || System.String.Compare(childNode.Name.ToLower(), "false", System.StringComparison.Ordinal) == 0)
                        {
                            if (isKey)
                            {
                                try
                                {
                                    // Converting "true" gives True, so the stored value is "True"
                                    // or "False", with a capital first letter.
                                    pl.Value = Conversions.ToString(Conversions.ToBoolean(childNode.Name));

                                }
                                catch (Exception)
                                {
                                    // A failed conversion stores an empty value but the pair is
                                    // still added.
                                    pl.Value = "";
                                }
                                m_Keys.Add(pl);
                                isKey = false;
                            }
                        }
                    }
                }
                while (!(sk.GetNextElement.Length == 0 || (System.String.Compare(sk.GetNextElement.Trim().ToLower(), "</" + m_Name.Trim().ToLower() + ">", System.StringComparison.Ordinal) == 0)));

                // 記錄執行偏移位置
                j = sk.SeekPosition;
            }

            // 獲取InnerXML
            m_InnerXML = Strings.Mid(plist, i, j - i);

            // 獲取整個節點XML
            i = Strings.InStrRev(plist, m_Name, i, Microsoft.VisualBasic.CompareMethod.Binary) - 1;
            // j becomes one past the '>' of the closing tag. For "<key>Name</key>", i moves from 6
            // to 1, the '<' before "key", and j moves from 10 to 12 + 3 + 1 = 16, so FullXML is
            // the whole 15-character text.
            j = Strings.InStr(j, plist, m_Name, Microsoft.VisualBasic.CompareMethod.Binary) + m_Name.Length + 1;
            // i is -1 when the name is not found before the inner text, and FullXML then stays
            // empty.
            if ((i > -1) & (j > i))
            {
                m_FullXML = Strings.Mid(plist, i, j - i);
            }
        }

        /// <summary>
        /// 該節點添加到集合中
        /// </summary>
        public void Add(plistNode node)
        {
            //匯總節點添加
            m_ChildNodes.Add(node);
        }

        /// <summary>
        /// 顯示子節點集
        /// </summary>
        public List<plistNode> ChildNodes
        {
            get { return m_ChildNodes; }
        }

        /// <summary>
        /// 節點索引功能
        /// </summary>
        public plistNode this[string key]
        {
            get
            {
                // key的值是緊隨<key>之後的子節點
                for (int n = 0; n < m_ChildNodes.Count - 1; n++)
                {
                    // The value is the next sibling, so the loop stops one short of the end. A key
                    // that is the last child returns null, as does a missing key, and the key text
                    // must match exactly, including case.
                    if (m_ChildNodes[n].Name.ToLower() == "key" && m_ChildNodes[n].InnerXML == key)
                    {
                        return m_ChildNodes[n + 1];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 返回是否含有子節點
        /// </summary>
        public bool HasChildNodes
        {
            get { return m_HasChildNodes; }
        }

        /// <summary>
        /// 顯示節點內部XML內容
        /// </summary>
        public string InnerXML
        {
            get { return m_InnerXML; }
        }

        /// <summary>
        /// 顯示節點內容
        /// </summary>
        public string FullXML
        {
            get { return m_FullXML; }
        }

        /// <summary>
        /// 範圍Key和string記錄集
        /// </summary>
        public List<plistKey> Keys
        {
            get { return m_Keys; }
        }
    }

    /// <summary>
    /// plist搜索類
    /// </summary>
    public class plistSeek
    {
        /// <summary>
        /// 搜索位置
        /// </summary>
        private int m_SeekPosition;

        /// <summary>
        /// 搜索文件內容
        /// </summary>
        private string m_Memo;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="value">需要搜索的文件內容</param>
        public plistSeek(string value)
        {
            m_SeekPosition = 0;
            m_Memo = "";

            m_Memo = value;
        }

        /// <summary>
        /// 顯示當前搜索位置
        /// </summary>
        public string GetElement
        {
            get
            {
                // 讀取下一個標簽並移到其後
                string elem = GetNextElement;
                if (elem.Length > 0)
                {
                    // IndexOf finds the same '<' that GetNextElement started from, so adding the
                    // tag length lands just past its '>'. In "  <a>" from position 0, the '<' is
                    // at 2 and the tag length is 3, which gives 5.
                    m_SeekPosition = m_Memo.IndexOf('<', m_SeekPosition) + elem.Length;
                }
                return elem;
            }
        }

        /// <summary>
        /// 顯示下一個搜索位置
        /// </summary>
        public string GetNextElement
        {
            get
            {
                // 只查看下一個標簽，不移動搜索位置；已到結尾時返回""
                int start = m_Memo.IndexOf('<', m_SeekPosition);
                // Text before a '<' is skipped, so text between tags never comes back as an
                // element; a '<' with no '>' after it ends the scan.
                int end = start < 0 ? -1 : m_Memo.IndexOf('>', start);
                return end < 0 ? "" : m_Memo.Substring(start, end - start + 1);
            }
        }

        /// <summary>
        /// 恢復搜索位置
        /// </summary>
        public void Reset()
        {
            // Moves back to the start of the text so that the next GetElement returns the first
            // tag again.
            m_SeekPosition = 0;
        }

        /// <summary>
        /// 下一個未讀字符的位置，從1起算（供Strings.Mid使用）
        /// </summary>
        public int SeekPosition
        {
            // After "<key>" has been read, the internal position is 5, and this returns 6 for
            // Strings.Mid.
            get { return m_SeekPosition + 1; }
        }
    }

    /// <summary>
    /// plist key
    /// </summary>
    public class plistKey
    {
        /// <summary>
        /// 名稱
        /// </summary>
        private string m_Name;
        /// <summary>
        /// 值
        /// </summary>
        private string m_Value;

        /// <summary>
        /// 默認構造
        /// </summary>
        public plistKey()
        {
            // Name and Value start empty, never null.
            m_Name = "";
            m_Value = "";
        }
        /// <summary>
        /// 存儲key的名稱
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            // plistNode sets this from a key's inner text; Value comes from the string or boolean
            // that follows it.
            set { m_Name = value; }
        }

        /// <summary>
        /// 存儲key的值
        /// </summary>
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }
}
