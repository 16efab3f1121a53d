/*
 * Builds the payout table from the "jacksOrBetter" text resource. Each row element becomes a
 * PokerHandTable holding five integer bet payouts, keyed by its Hand attribute. The first instance
 * constructed becomes the shared Instance.
 */
using Game.Scripts.Poker;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace Game.Scripts.XML
{
    class XMLManager
    {
        //readers
        private XmlReader mXmlReader;
        private XmlDocument mDataXml;
        private Dictionary<string, PokerHandTable> pokerHandTable;

        /// <summary>
        /// XMLManager Singleton
        /// </summary>
        public static XMLManager Instance;
        /// <summary>
        /// XMLManager constructor
        /// </summary>
        public XMLManager()
        {
            //open file and read it
            TextAsset textAsset = (TextAsset)Resources.Load("jacksOrBetter", typeof(TextAsset));
            //parse it
            XmlDocument xmlDoc = new XmlDocument();
            // With a null resolver, the document does not fetch external resources such as DTDs
            // while it loads.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(textAsset.text);
            XmlNodeList rows = xmlDoc.GetElementsByTagName("row");
            pokerHandTable = new Dictionary<string, PokerHandTable>();
            //go through it and construct a dictionary 
            foreach (XmlNode row in rows)
            {
                PokerHandTable pht = new PokerHandTable();
                // A missing attribute throws a NullReferenceException, and a non-integer bet value
                // makes int.Parse throw a FormatException. Either one aborts the constructor.
                string hand = row.Attributes["Hand"].Value;
                pht.bet1 = int.Parse(row.Attributes["Bet1"].Value);
                pht.bet2 = int.Parse(row.Attributes["Bet2"].Value);
                pht.bet3 = int.Parse(row.Attributes["Bet3"].Value);
                pht.bet4 = int.Parse(row.Attributes["Bet4"].Value);
                pht.bet5 = int.Parse(row.Attributes["Bet5"].Value);
                // If two rows share the same Hand value, the later row replaces the earlier one.
                pokerHandTable[hand] = pht;
            }
            // Later constructions still parse the file but do not replace Instance.
            if(Instance == null)
            {
                Instance = this;
            }
        }
        /// <summary>
        /// Getter for payout table
        /// </summary>
        public Dictionary<string, PokerHandTable> PokerHandTable
        {
            get { return pokerHandTable; }
        }
    }
}
