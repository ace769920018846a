/*
 * Plain holder of five public string fields for one list view row; the constructor sets each one
 * to an empty string, so none is null until assigned.
 */
namespace VelriTro.DialogBox
{
    /// <summary>
    /// 里面的listview 列表项数据类型
    /// </summary>
    public class ListViewItems
    {
        #region 构造函数
        public ListViewItems()
        {
            this._strLayerName = string.Empty;
            this._strLayerRelation = string.Empty;
            this._stringIp = string.Empty;
            this._strMac = string.Empty;
            this._strPort = string.Empty;
        }

        #endregion

        #region 数据成员
        
        public string _strLayerName;
        public string _strLayerRelation;
        public string _stringIp;
        public string _strMac;
        public string _strPort;
        #endregion
    }
}
