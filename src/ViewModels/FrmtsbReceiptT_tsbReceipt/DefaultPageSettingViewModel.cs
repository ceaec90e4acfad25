/*
 * Serializable settings holder for the list page, whose page size starts at 10 when it is
 * constructed.
 */
using System;

namespace tsbReceiptT.Web.ViewModels.FrmtsbReceiptT_tsbReceipt
{
    /// <summary>
    /// 列表頁的PageSetting值
    /// </summary>
    [Serializable]
    public class DefaultPageSettingViewModel
    {
        public DefaultPageSettingViewModel()
        {
            PageSize = 10;
        }

        public int PageSize { get; set; }
    }
}
