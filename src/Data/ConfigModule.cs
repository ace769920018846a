/*
 * Plain holder of four strings that start empty and an ArrayList, childList, that starts empty.
 */
using System;
using System.Collections;


namespace VelriTro.Data
{
    /// <summary>
    /// 模块信息
    /// </summary>
    public class ConfigModule
    {
        public String strTagName = "";
        public String strShowName = "";
        public String strType = "";
        public String strInnerText = "";
        public ArrayList childList = new ArrayList();
    }
}
