using System;
using System.Collections;

namespace MobileSyncGuide
{
    /// <summary>
    /// data node
    /// </summary>
    public class VNode
    {
        ///<summary>
        ///Name of the node
        ///</summary>
        public string NodeName = string.Empty;

        ///<summary>
        ///Parameters of the node
        ///</summary>
        public string[] Parameters = null;

        ///<summary>
        /// the value of the node
        ///</summary>
        public string NodeValue = string.Empty;

        /// <summary>
        /// Construct function
        /// </summary>
        /// <param name="nodeName"></param>
        public VNode(string nodeName)
        {
            // Parameters stays null and NodeValue stays empty with this constructor.
            NodeName = nodeName;
        }

        /// <summary>
        /// Construct function
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="parameters"></param>
        public VNode(string nodeName, string[] parameters)
        {
            NodeName = nodeName;
            // NodeValue stays empty with this constructor.
            Parameters = parameters;
        }

        /// <summary>
        /// Construct function
        /// </summary>
        /// <param name="nodeName"></param>
        public VNode(string nodeName, string nodeValue)
        {
            NodeName = nodeName;
            // Parameters stays null with this constructor, so callers must check it before
            // indexing.
            NodeValue = nodeValue;
        }

        /// <summary>
        ///	Construct function
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="parameters"></param>
        public VNode(string nodeName, string[] parameters, string nodeValue)
        {
            NodeName = nodeName;
            Parameters = parameters;
            NodeValue = nodeValue;
        }
    }

    /// <summary>
    /// vCard parser 
    /// </summary>
    public class vCard
    {
        #region Private Attributes

        /// <summary>
        /// store the vcard
        /// </summary>
        public ArrayList alVcard = new ArrayList();

        /// <summary>
        /// the regex filter for vCard
        /// </summary>
        private string regexFilter = String.Empty;

        #endregion

        #region Public Method
        /// <summary>
        /// regexFilter lists property names as a regex alternation.
        /// </summary>
        public vCard()
        {
            // Matching is by prefix, so "X-" covers every extension property and "N:" keeps the
            // colon so that N does not also match NICKNAME, NOTE or NAME.
            regexFilter = "X-|item|FN|N:|NICKNAME|PHOTO|BDAY|ADR|LABEL|TEL|EMAIL|MAILER|TZ|GEO|TITLE|ROLE|LOGO|AGENT|ORG|CATEGORIES|NOTE|PRODID|REV|SORT-STRING|SOUND|URL|UID|VERSION|CLASS|KEY|SOURCE|NAME|PROFILE|BEGIN|END";
        }
        #endregion
    }
}
