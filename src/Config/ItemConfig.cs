/*
 * Loads one module file from the Config folder beside the executable into a two-level tree of
 * ConfigModule objects. Each element under the root becomes a module in moduleList, and each
 * element under that becomes a child that holds its showname, type and inner text. The root's own
 * tag and showname are kept so the file can be rebuilt on save. JRConfig.readItemConfig creates
 * one instance per file named in index.xml, and ItemConfigControl turns the tree into rows and
 * writes it back.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using VelriTro.Data;

namespace VelriTro.Config
{
    public class ItemConfig
    {
        public string strFileTagName = "";
        public string strFileShowName = "";
        public string strFileName = "";
        public ArrayList moduleList = new ArrayList();

        public ItemConfig()
        {
        }

        /// <summary>
        /// Returns false with no message when the file is missing, and false after a message box
        /// when loading or parsing throws. Modules added before the exception stay in moduleList.
        /// strFileName is stored first, so it is set even on failure.
        /// </summary>
        public bool initData(string strFileName)
        {
            this.strFileName = strFileName;
            string strFile = Application.StartupPath + "\\Config\\" + strFileName;
            
            if (!File.Exists(strFile))
            {
                return false;
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                doc.Load(strFile);
                XmlNodeList childNodes = doc.DocumentElement.ChildNodes;

                strFileShowName = doc.DocumentElement.Attributes["showname"] == null ? "" : doc.DocumentElement.Attributes["showname"].Value.Trim();
                strFileTagName = doc.DocumentElement.Name;

                string strTagName = "";
                string strShowName = "";
                string strType = "";
                string strValue = "";

                foreach (XmlNode node in childNodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        strTagName = node.Name;
                        // A missing attribute becomes an empty string rather than null, so every
                        // module field is non-null.
                        strShowName = node.Attributes["showname"] == null ? "" : node.Attributes["showname"].Value.Trim();
                        strType = node.Attributes["type"] == null ? "" : node.Attributes["type"].Value.Trim();

                        ConfigModule module = new ConfigModule();
                        module.strTagName = strTagName;
                        module.strShowName = strShowName;
                        module.strType = strType;
                        this.moduleList.Add(module);

                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            if (childNode.NodeType != XmlNodeType.Element)
                                continue;

                            strTagName = childNode.Name;
                            strShowName = childNode.Attributes["showname"] == null ? "" : childNode.Attributes["showname"].Value.Trim();
                            strType = childNode.Attributes["type"] == null ? "" : childNode.Attributes["type"].Value.Trim();
                            // InnerText joins all text below the child, so any deeper elements are
                            // flattened into one value.
                            strValue = childNode.InnerText;
                            ConfigModule child = new ConfigModule();
                            child.strTagName = strTagName;
                            child.strShowName = strShowName;
                            child.strType = strType;
                            child.strInnerText = strValue;
                            module.childList.Add(child);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this.ToString()+"initData"+e.Message);
                return false;
            }

            return true;
        }
    }
}
