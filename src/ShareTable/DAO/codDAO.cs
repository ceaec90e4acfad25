/*
 * Read-only lookups of plan codes for one year and of unit names. Each maps its rows through
 * baseDAO.Query into a nested class whose properties match the selected columns. codDepartNameDAO
 * can share another DAO's connection; codPlanCodeDAO has only the parameterless constructor, so it
 * opens its own.
 */
using System.Collections.Generic;

namespace ShareTable.DAO
{
    /// <summary>
    /// 計畫代碼
    /// </summary>
    public class codPlanCodeDAO : baseDAO
    {
        public class codPlanCodeView
        {
            public string plnPlanCode { get; set; }
            public string plnPlanName { get; set; }
        }

        public List<codPlanCodeView> getList(short year)
        {
            // The anonymous property is named year to match @year.
            return Query<codPlanCodeView>("select plnPlanCode, plnPlanName from codPlanCode where plnYear=@year order by plnPlanCode", new { year });
        }
    }

    /// <summary>
    /// 單位名稱
    /// </summary>
    public class codDepartNameDAO : baseDAO
    {
        public class codDepartNameView
        {
            public string DepartNo { get; set; }
            public string DepartName { get; set; }
        }

        public codDepartNameDAO(baseDAO dao) : base(dao) { }

        public List<codDepartNameView> getList()
        {
            return Query<codDepartNameView>("select DepartNo, DepartName from codDepartName order by DepartNo", null);
        }
    }
}
