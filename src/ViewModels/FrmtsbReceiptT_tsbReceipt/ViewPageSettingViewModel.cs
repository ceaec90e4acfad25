using System;

namespace tsbReceiptT.Web.ViewModels.FrmtsbReceiptT_tsbReceipt
{
    /// <summary>
    /// 列表SelectOne的PageSetting值
    /// </summary>
    [Serializable]
    public class ViewPageSettingViewModel
    {
    }
}
