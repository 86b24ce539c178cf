/*
 * Reads contact items from a SharePoint Lists web service into a DataSet table. One Lists proxy is
 * created lazily and kept, but its URL is rebuilt from SPServer on every access. Callers build the
 * Contacts table with InitDataset first. FillDataSet then asks GetListFieldSchema for the list's
 * writable field names, requests the items with those fields, reloads the reply through
 * TransformData and copies each row's ows_ attributes into table columns. Failures are shown in
 * message boxes and reported to the caller as null or false.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.ComponentModel;
using System.Xml.XPath;
using System.Security.Policy;
using System.Web;
using System.Web.Services.Protocols;
using System.Net;
using KS.Common;

namespace BulkMailer {
	/// <summary>
	/// SharePoint Services interface
	/// </summary>
	public class clsSharePoint {
		/// <summary>
		/// GetUrl appends this to the server address unless the address already ends with it.
		/// </summary>
		private const string ASMX_PATH = "/_vti_bin/Lists.asmx";
		/// <summary>
		/// Template IDs are kept as strings so they can be compared directly with the
		/// ServerTemplate attribute string in CreateListNodes.
		/// </summary>
		private const string DOCLIB_TEMPID = "101";
		private const string FRMLIB_TEMPID = "115";
		private const string PICLIB_TEMPID = "109";
		private const string CONTACTS_TEMPID = "105";

		public clsSharePoint() {
			DS = new DataSet();
		}
		/// <summary>
		/// Credentials are applied only when the proxy object is created, so disposing it here
		/// makes the next WebService access pick up changed SPUser, SPPassword or
		/// bDefaultCredentials values.
		/// </summary>
		public void ResetWebService() {
			if (m_WebService != null) {
				m_WebService.Dispose();
				m_WebService = null;
			}
		}
		/// <summary>
		/// Returns early when any table exists, so repeated calls add no second Contacts table.
		/// FillDataSet writes to DS.Tables[0], so this must run before it.
		/// </summary>
		public void InitDataset() {
			if (DS.Tables.Count > 0) {
				return;
			}

			DataTable ContactsTable = new DataTable("Contacts");
			Type IntType = System.Type.GetType("System.Int32");
			Type StrType = System.Type.GetType("System.String");

			ContactsTable.Columns.Add("ID", IntType);
			ContactsTable.Columns.Add("List", StrType);
			ContactsTable.Columns.Add("FirstName", StrType);
			ContactsTable.Columns.Add("LastName", StrType);
			ContactsTable.Columns.Add("DisplayName", StrType);
			ContactsTable.Columns.Add("Email", StrType);
			ContactsTable.Columns.Add("Company", StrType);
			ContactsTable.Columns.Add("JobTitle", StrType);
			ContactsTable.Columns.Add("WorkPhone", StrType);
			ContactsTable.Columns.Add("HomePhone", StrType);
			ContactsTable.Columns.Add("CellPhone", StrType);
			ContactsTable.Columns.Add("WorkFax", StrType);
			ContactsTable.Columns.Add("WorkAddress", StrType);
			ContactsTable.Columns.Add("WorkCity", StrType);
			ContactsTable.Columns.Add("WorkState", StrType);
			ContactsTable.Columns.Add("WorkZip", StrType);
			ContactsTable.Columns.Add("WorkCountry", StrType);
			ContactsTable.Columns.Add("WebPage", StrType);
			ContactsTable.Columns.Add("Comments", StrType);
			DS.Tables.Add(ContactsTable);
		}
		/// <summary>
		/// The port goes through GetSafeInteger with default 0, so host "proxy" and port "8080"
		/// give "proxy:8080/". The true argument bypasses the proxy for local addresses. Any
		/// failure building the proxy is shown and the request falls back to a direct connection.
		/// </summary>
		private static void SetProxy(ref HttpWebRequest Request) {
			WebProxy oProxy;
			if (modGlobal.Project.optUseProxy) {
				try {
					oProxy = new WebProxy(modGlobal.Project.optProxyHost + ":" + Strings.GetSafeInteger(modGlobal.Project.optProxyPort, 0) + "/", true);
					if (modGlobal.Project.optProxyUser != "") {
						oProxy.Credentials = new NetworkCredential(modGlobal.Project.optProxyUser, modGlobal.Project.optProxyPW);
					}
					Request.Proxy = oProxy;
				} catch (Exception exc) {
					modGlobal.ErrMsgBox(exc.Message);
					Request.Proxy = GlobalProxySelection.GetEmptyWebProxy();
				}
			} else {
				Request.Proxy = GlobalProxySelection.GetEmptyWebProxy();
			}
		}
		/// <summary>
		/// ToString returns the title, so lists of these objects display by name. CreateListNodes
		/// leaves fieldSchema null.
		/// </summary>
		public class SPListData {
			public string name = "";
			public string description = "";
			public string templateId = null;
			public XmlNode fieldSchema = null;

			public SPListData() {
			}
			public SPListData(string name, string description, string templateId, XmlNode fieldSchema) {
				this.name = name;
				this.description = description;
				this.templateId = templateId;
				this.fieldSchema = fieldSchema;
			}
			public override string ToString() {
				return name;
			}
		}
		public DataSet DS;
		public string SPServer = "";
		public string SPUser = "";
		public string SPPassword = "";
		public bool bDefaultCredentials = true;
		private SPLists_WebService.Lists m_WebService = null;
		/// <summary>
		/// Credentials and an empty (direct) proxy are set once, at creation. Only Url is refreshed
		/// on each get.
		/// </summary>
		public SPLists_WebService.Lists WebService {
			// we only need one object, but we
			// need to set the URL each time because there
			// may be different servers
			get {
				if (m_WebService == null) {
					m_WebService = new SPLists_WebService.Lists();
					if (bDefaultCredentials) {
						m_WebService.Credentials = CredentialCache.DefaultCredentials;
					} else {
						m_WebService.Credentials = new NetworkCredential(SPUser, SPPassword);
					}
					m_WebService.Proxy = GlobalProxySelection.GetEmptyWebProxy();
				}
				m_WebService.Url = GetUrl();
				return m_WebService;
			}
		}
		public string GetUrl() {
			string url = SPServer;
			StringBuilder urlBuilder = new StringBuilder(url);
			if (! (url.StartsWith("http://") | url.StartsWith("https://"))) {
				urlBuilder.Insert(0, "http://");
			}
			if (! url.EndsWith(ASMX_PATH)) {
				if (url.EndsWith("/")) {
					urlBuilder.Remove(urlBuilder.Length - 1, 1);
				}
				urlBuilder.Append(ASMX_PATH);
			}
			url = urlBuilder.ToString();
			return url;
		}
		/// <summary>
		/// Returns null when the collection call throws or yields nothing. Otherwise it returns the
		/// non-hidden lists whose ServerTemplate equals FolderTemplateID. Each list node needs a
		/// Hidden attribute that bool.Parse accepts ("True"/"False"), or the loop throws.
		/// </summary>
		public ArrayList CreateListNodes(string FolderTemplateID) {
			ArrayList SPForms = new ArrayList();
			XmlNode listCollection = null;

			// get the list collection
			try {
				listCollection = this.WebService.GetListCollection();
			} catch (Exception exc) {
				modGlobal.ErrMsgBox(exc.Message);
				return null;
			}

			// failure
			if (listCollection == null) {
				return null;
			}

			// loop thru each list node and create a node under root
			foreach (XmlNode listNode in listCollection.ChildNodes) {
				// only create for those that are not hidden and display allowed
				if (! bool.Parse(listNode.Attributes["Hidden"].Value)) {
					// see if the list has a certain FolderTemplateID
					string tempId = listNode.Attributes["ServerTemplate"].Value;
					if (tempId == FolderTemplateID) {
						// get other properties of the list
						SPListData data = new SPListData();
						data.name = listNode.Attributes["Title"].Value;
						data.description = listNode.Attributes["Description"].Value;
						data.templateId = listNode.Attributes["ServerTemplate"].Value;
						SPForms.Add(data);
					}
				}
			}

			// return list view items
			return SPForms;
		}

		// import more than one field --------------------------------------
		private void SetDataRowValue(string XMLField, string ImportField, ref DataRow dr, XmlNode node) {
			// get the field value
			if(node.Attributes["ows_" + XMLField] != null) {
				// Runs only when the ows_ attribute exists, so fields missing from a row leave the
				// column as DBNull.
				dr[ImportField] = Strings.ConvertNull(Strings.GetSafeString(node.Attributes["ows_" + XMLField].Value));
			}
		}
		/// <summary>
		/// An empty list name succeeds without touching the table. Rows are appended, never
		/// cleared, so filling from several lists accumulates them, and the List column records
		/// each row's source.
		/// </summary>
		public bool FillDataSet(string ListName) {
			// fill the DataSet with a List of contact
			if (ListName == "") {
				return true;
			}
			XmlNode listItemCollection = null;
			XmlNode viewFields = GetListFieldSchema(ListName);
			if(viewFields == null) {
				return false;
			}
			
			try {
				listItemCollection = WebService.GetListItems(ListName, null, null, viewFields, null, null);
			} catch (SoapException e) {
				MessageBox.Show(e.Detail.InnerText);
				return false;
			}
			
			// transform it for easy parsing
			XmlDocument transformedData = TransformData(listItemCollection);

			if(transformedData == null) {
				return false;
			}

			// The first child of the reloaded document is the XML declaration added by
			// TransformData. NextSibling reaches the response root, and its first child is the
			// element carrying ItemCount, whose children are the item rows.
			XmlNode rse = transformedData.FirstChild.NextSibling.FirstChild;
			Strings.GetSafeInteger(rse.Attributes["ItemCount"].Value, 0);
			string rowItemName;
			string tt;
			
			foreach(XmlNode rowItem in rse.ChildNodes) {
				DataRow dr = DS.Tables[0].NewRow();
				dr["List"] = ListName;
				rowItemName = "ows_ID";
				if(rowItem.Attributes[rowItemName] != null) {
					dr["ID"] = Strings.GetSafeInteger(rowItem.Attributes[rowItemName].Value, 0);
				}
				// The list's Title field is stored as the contact's last name.
				SetDataRowValue("Title", "LastName", ref dr, rowItem);
				SetDataRowValue("FirstName", "FirstName", ref dr, rowItem);
				SetDataRowValue("FullName", "DisplayName", ref dr, rowItem);
				SetDataRowValue("Email", "Email", ref dr, rowItem);
				SetDataRowValue("Company", "Company", ref dr, rowItem);
				SetDataRowValue("JobTitle", "JobTitle", ref dr, rowItem);
				SetDataRowValue("WorkPhone", "WorkPhone", ref dr, rowItem);
				SetDataRowValue("HomePhone", "HomePhone", ref dr, rowItem);
				SetDataRowValue("CellPhone", "CellPhone", ref dr, rowItem);
				SetDataRowValue("WorkFax", "WorkFax", ref dr, rowItem);
				SetDataRowValue("WorkAddress", "WorkAddress", ref dr, rowItem);
				SetDataRowValue("WorkCity", "WorkCity", ref dr, rowItem);
				SetDataRowValue("WorkState", "WorkState", ref dr, rowItem);
				SetDataRowValue("WorkZip", "WorkZip", ref dr, rowItem);
				SetDataRowValue("WorkCountry", "WorkCountry", ref dr, rowItem);
				rowItemName = "ows_WebPage";
				if(rowItem.Attributes[rowItemName] != null) {
					tt = Strings.GetSafeString(rowItem.Attributes[rowItemName].Value);
					// Only the text before the first comma is kept, so a stored value "site, Home"
					// becomes "site".
					tt = Strings.Split(tt, ",")[0];
					dr["WebPage"] = Strings.ConvertNull(tt);
				}
				SetDataRowValue("Comments", "Comments", ref dr, rowItem);
				DS.Tables[0].Rows.Add(dr);
			}
			return true;
		}
		/// <summary>
		/// Builds a ViewFields element holding one FieldRef per field whose ReadOnly attribute is
		/// not true. The list schema's first child is taken as the field definitions. Returns null
		/// after showing the error when GetList throws or returns nothing.
		/// </summary>
		private XmlNode GetListFieldSchema(string listName) {
			// do the get list call
			XmlDocument xmlDoc = new XmlDocument();
			XmlNode listSchema = null;

			try {
				listSchema = this.WebService.GetList(listName);
			} catch (Exception exc) {
				modGlobal.ErrMsgBox(exc.Message);
				return null;
			}

			// failure
			if (listSchema == null) {
				return null;
			}
			
			XmlNode fieldsNode = listSchema.FirstChild;
			XmlNode resultNode = xmlDoc.CreateNode(XmlNodeType.Element, "ViewFields", "");
			StringBuilder viewFieldsXml = new StringBuilder();

			bool bReadOnly;
			// loop thru the field definitions
			foreach (XmlNode fieldNode in fieldsNode.ChildNodes) {
				// check to see if the ReadOnly attribute exists
				bReadOnly = false;
				// A missing or unparsable ReadOnly attribute throws into the empty catch, leaving
				// the field treated as writable.
				try {
					bReadOnly = bool.Parse(fieldNode.Attributes["ReadOnly"].Value);
				} catch {}
				if (! bReadOnly) {
					viewFieldsXml.AppendFormat("<FieldRef Name='{0}' />", fieldNode.Attributes["Name"].Value);
				}
			}

			resultNode.InnerXml = viewFieldsXml.ToString();
			return resultNode;
		}
		/// <summary>
		/// Parses an identity-copy stylesheet, then reuses the same XmlDocument to hold the input's
		/// OuterXml with an XML declaration prepended, and returns that document. A parse error in
		/// either step is shown and gives null.
		/// </summary>
		private XmlDocument TransformData(XmlNode inputData) {
			// custom XSLT transformation (for placing Fields (not row) into attributes)
			XmlDocument xslt = new XmlDocument();
			// With no resolver, loading resolves no external entities or documents.
			xslt.XmlResolver = null;

			const string xsltStr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><xsl:stylesheet xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" version=\"1.0\">" +
				"    <xsl:output method=\"xml\" indent=\"yes\" />" +
				"    <xsl:template match=\"node()|@*\">" +
				"        <xsl:copy>" +
				"            <xsl:apply-templates select=\"node()|@*\" />" +
				"        </xsl:copy>" +
				"    </xsl:template>" +
				"</xsl:stylesheet>";

			// put XSLT into object
			try {
				xslt.LoadXml(xsltStr);

				// create the transform object
				XslTransform xTran = new XslTransform();

				// load the transform
				xTran.Load(xslt, null, null);

				// hack to get the inputData into a document 
				xslt.LoadXml("<?xml version='1.0' ?>" + inputData.OuterXml);
			}
				// failure
			catch (Exception exc) {
				MessageBox.Show(exc.Message);
				return null;
			}
			return xslt;
		}
		/// <summary>
		/// Builds a single "New" Batch command with one Field element per field definition whose
		/// ows_ value exists on the item. Fields without a matching attribute throw into the empty
		/// catch and are skipped.
		/// </summary>
		private XmlNode GetFieldsData(XmlNode listItemNode, XmlNode fieldsNode) {
			// batch results
			XmlDocument xmlDoc = new XmlDocument();
			
			// create the XML
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("<Batch OnError=\"Continue\"><Method ID=\"1\" Cmd=\"New\">");

			// get the field values
			foreach (XmlNode fieldNode in fieldsNode.ChildNodes) {
				try {
					string name = fieldNode.Attributes["Name"].Value;
					// HtmlEncode escapes &, <, > and quotes so item values cannot break the Batch
					// XML.
					string val = HttpUtility.HtmlEncode(listItemNode.Attributes["ows_" + name].Value);
					strBuilder.AppendFormat("<Field Name=\"{0}\">{1}</Field>", name, val);
				} catch {}
			}
			strBuilder.Append("</Method></Batch>");
			xmlDoc.LoadXml(strBuilder.ToString());
			// The string has no XML declaration, so the first child is the Batch element.
			return xmlDoc.FirstChild;
		}
	}
}
