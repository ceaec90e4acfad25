using System;

namespace tsbReceiptT.Web.ViewModels.FrmtsbReceiptT_tsbReceipt
{
    /// <summary>
    /// 編輯頁的PageSetting值
    /// </summary>
    [Serializable]
    public class ModifyPageSettingViewModel
    {
    }
}
