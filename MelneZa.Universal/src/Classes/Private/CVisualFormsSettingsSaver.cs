using System;
using System.IO;    
using System.Windows.Forms;
using System.Xml;

namespace MelneZa.Universal.Classes.Private{
	using er = System.UInt16;

	/// <summary>
	/// Summary description for CVisualFormsSettingsSaver.
	/// </summary>
	public class CVisualFormsSettingsSaver{
		/// <summary>
		/// Each setting is one element under root with a single attribute named after the value's
		/// type name.
		/// </summary>
		private XmlDocument doc;		
	
		public CVisualFormsSettingsSaver(){
			this.doc = new XmlDocument();
			// A null resolver stops the parser from fetching external DTDs or entities.
			this.doc.XmlResolver = null;
		}

		/// <summary>
		/// A missing file is not an error. A fresh root document is built instead, and OK is always
		/// returned.
		/// </summary>
		public er Load(string PathToFile){
			// Under Mono File.Exists does not read a relative path's backslashes as separators,
			// as FileStream does.
			if(File.Exists(PathToFile.Replace('\\', Path.DirectorySeparatorChar))){
				this.doc.Load(PathToFile);
			}else{
				this.doc.LoadXml(
					"<!DOCTYPE root[<!ELEMENT Item ANY><!ATTLIST Item N ID #REQUIRED>]><root></root>"
				);
			}
			return tse.OK;
		}

		public er Load(Stream inStream){
			this.doc.Load(inStream);
			return tse.OK;
		}


		public er Save(string PathToFile){
			doc.Save(PathToFile);
			return tse.OK;
		}

		public er Save(Stream inStream){
			doc.Save(inStream);
			return tse.OK;
		}

		/// <summary>
		/// Finds the single element named section, creating it under root when absent. The
		/// recursive call then finds the new node. Duplicate elements throw.
		/// </summary>
		private XmlNode GetNode(string section){
			XmlElement docEl = doc.DocumentElement;
			XmlNodeList list = docEl.GetElementsByTagName(section);
			if(list.Count > 1){
				throw (new Exception("Ошибка! Такого быть не должно."));
			}else if(list.Count == 0){
				//	Create node
				XmlNode node = doc.CreateNode(
					XmlNodeType.Element,
					section,
					""
				);
				docEl.AppendChild(node);
				return GetNode(section);
			}
			return list.Item(0);
		}

		/// <summary>
		/// An empty document is first initialised as a new root. The node gets one empty attribute
		/// named MyType if it has none of that name, in place of a value of another type, and more
		/// than one attribute throws.
		/// </summary>
		private bool NodeIsRightAndExists(string section, string MyType){
			if(doc.InnerXml == ""){
				Load("");
			}

			XmlNode nd = GetNode(section);

			if(nd.Attributes[MyType] == null){
				nd.Attributes.RemoveAll();
				XmlAttribute attr=doc.CreateAttribute(MyType);
				attr.Value="";
				nd.Attributes.Append(attr);
			}

			if(nd.Attributes.Count > 1){
				throw (new Exception(
					"Быть аттрибутов больше одного не может!"
				));
			}
			return true;
		}

		public void set(string section, object val){
			// val must not be null, since its runtime type name selects the attribute.
			if(!this.NodeIsRightAndExists(section, val.GetType().Name)){
				return;
			}
			XmlNode node = this.GetNode(section);
			string typeName = val.GetType().Name;
				
			node.Attributes[typeName].Value = val.ToString();
		}

		/// <summary>
		/// DataOfType is only used for its runtime type, which picks both the attribute and the
		/// parser. The value "" yields String.
		/// </summary>
		public object get(string section, object DataOfType){
			if(!this.NodeIsRightAndExists(section, DataOfType.GetType().Name)){
				return null;
			}

			XmlNode node = this.GetNode(section);
			string val = node.Attributes[DataOfType.GetType().Name].Value;
			switch(DataOfType.GetType().Name){
				// A section never written reads as 0, as it reads as "" or false for the others.
				case "UInt64":
					return val == "" ? (UInt64)0 : UInt64.Parse(val);
				case "Decimal":
					return val == "" ? (Decimal)0 : Decimal.Parse(val);
				case "String":
					return val;
				case "DateTime":
					object result;
					try{
						result = DateTime.Parse(val);
					}catch{
						// An unparsable date falls back to a fixed 55-tick DateTime instead of
						// throwing.
						result = new DateTime(55);
					}
					return result;
				case "Boolean":
					// Empty or exactly "False" reads as false, and any other text as true.
					if(val == ""){
						return false;
					}else if(val == "False"){
						return false;
					}else{
						return true;
					}
			}
			throw (
				new Exception("Type " 
							+ DataOfType.GetType().Name + " is not writed in our class!"
				)
			);
		}
	}
}
