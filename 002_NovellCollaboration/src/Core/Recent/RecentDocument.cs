/*
 * RecentItem holds the provider, id, display name and access time shared by recent entries, and
 * RecentDocument adds an author and a location name. All are written as XML attributes. The
 * parameterless constructors stamp the current local time so XmlSerializer can create instances
 * before filling them. SortByDateDescending orders entries newest first, and Key combines provider
 * and id into one identifier.
 */
namespace Novell.Collaboration.Core.Recent
{
	using System;
    using System.Xml.Serialization;
    using Novell.Collaboration.Model;

    public class RecentItem
    {
        protected string _provider;
        protected string _id;
        protected string _name;
        protected DateTime _accessed;

        public RecentItem() : this(null, null, null, DateTime.Now) { }

        public RecentItem(string provider, string id, string name, DateTime accessed)
        {
            _provider = provider;
            _id = id;
            _name = name;
            _accessed = accessed;
        }

        /// <summary>
        /// Comparison for List.Sort: doc1 accessed at 09:00 and doc2 at 10:00 returns 1, which puts
        /// doc2 first; equal times return 0.
        /// </summary>
        public static int SortByDateDescending(RecentItem doc1, RecentItem doc2)
        {
            // We are sorting descending not because the sorting algorithm we use might do well
            // with descending lists but because we want to show newer documents (which will
            // show up at the end of the list if it is sorted ascending) before older documents.
            if (doc1.Accessed < doc2.Accessed)
            {
                return 1;
            }
            else if (doc1.Accessed > doc2.Accessed)
            {
                return -1;
            }

            return 0;
        }

        public string Key
        {
            // For example, provider "acct1" and id "42" give "acct1:42"; having no setter, it is
            // not serialized.
            get { return string.Format("{0}:{1}", _provider, _id); }            
        }

        [XmlAttribute("provider")]
        public string Provider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        [XmlAttribute("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [XmlAttribute("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlAttribute("accessed")]
        public DateTime Accessed
        {
            get { return _accessed; }
            set { _accessed = value; }
        }
    }

    public class RecentDocument : RecentItem
    {
        protected string _location;
        protected string _author;

        public RecentDocument() : this(null, null, null, null, null, DateTime.Now) { }
        /// <summary>
        /// Provider becomes the account id, name the filename, author the creator's name and
        /// location the context name. A null Created, Created.User or Location throws here.
        /// </summary>
        public RecentDocument(Provider provider, DocumentBrief doc, DateTime accessed) : this(provider.Account.Id, doc.Id, doc.Filename, doc.Created.User.Name, doc.Location.ContextName, accessed) { }
        public RecentDocument(string provider, string id, string name, string author, string location, DateTime accessed) : base(provider, id, name, accessed)
        {
            _author = author;
            _location = location;
        }

        [XmlAttribute("author")]
        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        [XmlAttribute("location")]
        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }
    }
}
