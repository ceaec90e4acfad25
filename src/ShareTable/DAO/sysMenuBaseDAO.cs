/*
 * Looks up one user's Mod value for a menu entry. A null menuID is sent as an empty string.
 */
namespace ShareTable.DAO
{
    /// <summary>
    /// 作業權限
    /// </summary>
    public class sysMenuBaseDAO : baseDAO
    {
        /// <summary>
        /// 取得使用者在該作業的權限(Mod)，無權限時為空字串
        /// </summary>
        public string checkMenu(string menuID, short userSysNo)
        {
            return (Scalar("select Mod from sysMenuBase where MenuID=@menuID and UserSysNo=@userSysNo", new { menuID = menuID ?? "", userSysNo }) as string) ?? "";
        }
    }
}
