/*
 * A WCF client endpoint behavior that installs itself as a message inspector and rewrites each
 * outgoing SOAP request. The request is written to a memory stream and loaded into an XmlDocument.
 * When the document holds base64 file content, the xsi and xsd namespace declarations are moved
 * from the Body element up to the Envelope. The edited document is then written back into the same
 * stream and read into a new Message that replaces the request, while replies pass through
 * unchanged.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.ServiceModel.Channels;

using System.ServiceModel.Description;
using log4net;
using System.IO;
using System.ServiceModel.Configuration;

namespace Novell.Collaboration.Vibe
{
    public class SoapBinaryInspector : IClientMessageInspector, IEndpointBehavior
    {
        /// <summary>
        /// Maps the xsi, xsd and s prefixes so the XPath queries below can resolve them.
        /// </summary>
        protected XmlNamespaceManager _mgr;
        public SoapBinaryInspector()
        {
            
            _mgr = new XmlNamespaceManager(new NameTable());
            _mgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            _mgr.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
            _mgr.AddNamespace("s", "http://schemas.xmlsoap.org/soap/envelope/");
        }
    #region IClientMessageInspector Members

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {

        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            MemoryStream mem = new MemoryStream();
           
            XmlWriter writer = XmlWriter.Create(mem);
            request.WriteMessage(writer);
            writer.Flush();
            // Rewinds the stream so Load reads the serialized message from its first byte.
            mem.Position = 0;
            
            doc.Load(mem);

            // Matches fileContent elements in no namespace, at any depth, whose xsi:type text is
            // exactly xsd:base64Binary; with no match the document is re-emitted unedited.
            XmlNodeList nodes = doc.SelectNodes("//fileContent[@xsi:type='xsd:base64Binary']", _mgr);
            if (nodes != null && nodes.Count > 0)
            {
                //move namespaces to top
                XmlNode env = doc.SelectSingleNode("/s:Envelope", _mgr);
                if (env != null)
                {
                    XmlElement envEl = env as XmlElement;
                    envEl.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                    envEl.SetAttribute("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
                }

                XmlNode body = doc.SelectSingleNode("/s:Envelope/s:Body", _mgr);
                if (body != null)
                {
                    XmlElement bodyEl = body as XmlElement;
                    bodyEl.RemoveAttribute("xmlns:xsi");
                    bodyEl.RemoveAttribute("xmlns:xsd");
                }
            }

            //now for the big hack - reload message

            mem.SetLength(0);
            // The stream was emptied just above, so this second write cannot leave trailing bytes
            // from the first, longer copy.
            writer = XmlWriter.Create(mem);
            doc.WriteTo(writer);
            writer.Flush();

            mem.Position = 0;


            XmlReader reader = XmlReader.Create(mem);
            // A Message can be written only once, so the request is replaced by one built from the
            // edited XML, keeping the original SOAP version.
            request = Message.CreateMessage(reader, Int32.MaxValue, request.Version);
           

            return null;
        }

    #endregion

    #region IEndpointBehavior Members

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Only the client runtime gets the inspector; the dispatch-side hooks do nothing.
            clientRuntime.MessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

    #endregion
    }
}
