/*
 * Root of the recent-activity XML: the last account as an attribute, and documents and locations
 * as wrapped element lists. Both lists start empty, so a new instance never needs a null check
 * before adding.
 */
namespace Novell.Collaboration.Core.Recent
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("recent")]
    public class RecentActivity
    {
        protected string _account;
        protected List<RecentDocument> _documents = new List<RecentDocument>();
        protected List<RecentLocation> _locations = new List<RecentLocation>();

        public RecentActivity()
        {
        }

        public RecentActivity(IEnumerable<RecentDocument> docs)
        {
            // Appends to the initially empty list; a null sequence makes AddRange throw.
            Documents.AddRange(docs);
        }

        [XmlAttribute("lastAccount")]
        public string LastAccount
        {
            get { return _account; }
            set { _account = value; }
        }

        [XmlArray("documents")]
        [XmlArrayItem("document")]
        public List<RecentDocument> Documents
        {
            get { return _documents; }
            set { _documents = value; }
        }

        [XmlArray("locations")]
        [XmlArrayItem("location")]
        public List<RecentLocation> Locations
        {
            get { return _locations; }
            set { _locations = value; }
        }
    }
}
