// Stand-in for the SharePoint Lists web service proxy (SPLists_WebService.Lists, made by wsdl.exe
// from /_vti_bin/Lists.asmx): no SharePoint server runs here. It answers GetListCollection, GetList
// and GetListItems from the XML file that the environment variable BULKMAILER_SHAREPOINT_DATA names:
//   <SharePoint><List Title="Contacts" Description="" ServerTemplate="105" Hidden="False">
//     <Field Name="Title"/><Field Name="Email"/> ...
//     <Row ows_ID="1" ows_Title="Meier" ows_Email="m@example.org"/>
//   </List></SharePoint>
// Without that file the server is unreachable, as a wrong address would be.
using System;
using System.Linq;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace SPLists_WebService
{
    [WebServiceBinding(Name = "ListsSoap", Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
    public class Lists : SoapHttpClientProtocol
    {
        private XmlDocument Data()
        {
            string F = Environment.GetEnvironmentVariable("BULKMAILER_SHAREPOINT_DATA");
            if (string.IsNullOrEmpty(F) || !System.IO.File.Exists(F))
                throw new WebException("Unable to connect to the remote server " + Url, WebExceptionStatus.ConnectFailure);
            var D = new XmlDocument();
            D.Load(F);
            return D;
        }

        private XmlElement List(XmlDocument D, string Name)
        {
            foreach (XmlElement L in D.DocumentElement.SelectNodes("List"))
                if (L.GetAttribute("Title") == Name)
                    return L;
            XmlNode Detail = D.CreateElement("detail");
            Detail.InnerText = "List does not exist: " + Name;
            throw new SoapException("Exception of type 'Microsoft.SharePoint.SoapServer.SoapServerException' was thrown.", SoapException.ServerFaultCode, Url, Detail);
        }

        /// <summary>&lt;Lists&gt; with one &lt;List&gt; (attributes only) per list.</summary>
        public XmlNode GetListCollection()
        {
            XmlDocument D = Data();
            XmlElement R = D.CreateElement("Lists");
            foreach (XmlElement L in D.DocumentElement.SelectNodes("List"))
            {
                var C = (XmlElement)R.AppendChild(L.CloneNode(false));
                foreach (string A in new[] { "Description", "Hidden" })
                    if (!C.HasAttribute(A))
                        C.SetAttribute(A, A == "Hidden" ? "False" : "");
            }
            return R;
        }

        /// <summary>&lt;List&gt;&lt;Fields&gt;&lt;Field .../&gt;...&lt;/Fields&gt;&lt;/List&gt;</summary>
        public XmlNode GetList(string listName)
        {
            XmlDocument D = Data();
            XmlElement L = List(D, listName);
            XmlElement R = (XmlElement)L.CloneNode(false);
            XmlElement Fields = D.CreateElement("Fields");
            foreach (XmlNode F in L.SelectNodes("Field"))
                Fields.AppendChild(F.CloneNode(true));
            R.AppendChild(Fields);
            return R;
        }

        /// <summary>The rows as z:row elements with the requested fields (ows_ attributes).</summary>
        public XmlNode GetListItems(string listName, string viewName, XmlNode query, XmlNode viewFields, string rowLimit, XmlNode queryOptions)
        {
            XmlDocument D = Data();
            XmlElement L = List(D, listName);
            const string RS = "urn:schemas-microsoft-com:rowset", Z = "#RowsetSchema";
            XmlElement R = D.CreateElement("listitems", "http://schemas.microsoft.com/sharepoint/soap/");
            XmlElement Rows = D.CreateElement("rs", "data", RS);
            R.AppendChild(Rows);
            var Wanted = viewFields?.SelectNodes("FieldRef").Cast<XmlElement>().Select(f => "ows_" + f.GetAttribute("Name")).ToList();
            foreach (XmlElement Row in L.SelectNodes("Row"))
            {
                XmlElement E = D.CreateElement("z", "row", Z);
                foreach (XmlAttribute A in Row.Attributes)
                    if (A.Name == "ows_ID" || Wanted == null || Wanted.Contains(A.Name))
                        E.SetAttribute(A.Name, A.Value);
                Rows.AppendChild(E);
            }
            Rows.SetAttribute("ItemCount", Rows.ChildNodes.Count.ToString());
            return R;
        }
    }
}
