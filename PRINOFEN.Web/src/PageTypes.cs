namespace PRINOFEN.Web
{
    /// <summary>
    /// 操作权限，对应 AdminPremission.PValue：读 2、增 4、改 8、其他(删除) 16，组合为各值之和
    /// </summary>
    public static class ActionPower
    {
        public const int ReadAction = 2;
        public const int AddAction = 4;
        public const int ModifyAction = 8;
        public const int OtherAction = 16;
        public const int Add_And_ReadAction = AddAction + ReadAction;
        public const int Add_And_ModifyAction = AddAction + ModifyAction;
        public const int Add_And_OtherAction = AddAction + OtherAction;
        public const int ModifyAction_And_ReadAction = ModifyAction + ReadAction;
        public const int ModifyAction_And_OtherAction = ModifyAction + OtherAction;
        public const int ReadAction_And_OtherAction = ReadAction + OtherAction;
        public const int Add_And_ModifyAction_And_ReadAction = AddAction + ModifyAction + ReadAction;
        public const int Add_And_ModifyAction_And_OtherAction = AddAction + ModifyAction + OtherAction;
        public const int Add_And_ReadAction_And_OtherAction = AddAction + ReadAction + OtherAction;
        public const int ModifyAction_And_ReadAction_And_OtherAction = ModifyAction + ReadAction + OtherAction;
        public const int Add_And_ModifyAction_And_ReadAction_And_OtherAction = AddAction + ModifyAction + ReadAction + OtherAction;
    }

    /// <summary>
    /// CheckIsLogin 的操作权限（值同 ActionPower）
    /// </summary>
    public static class Popedom
    {
        public const int Add = ActionPower.AddAction;
        public const int Edit = ActionPower.ModifyAction;
        public const int Sort = ActionPower.ModifyAction;
        public const int EnableDel = ActionPower.OtherAction;
    }

    /// <summary>
    /// CheckIsLogin 的操作权限（值同 ActionPower）
    /// </summary>
    public static class GALVATRA_Power
    {
        public const int PowerLook = ActionPower.ReadAction;
        public const int PowerEdit = ActionPower.ModifyAction;
        public const int PowerDelete = ActionPower.OtherAction;
    }

    /// <summary>
    /// CheckIsLogin 的操作权限（值同 ActionPower）
    /// </summary>
    public static class ROLEType
    {
        public const int 浏览 = ActionPower.ReadAction;
        public const int 增加 = ActionPower.AddAction;
        public const int 修改 = ActionPower.ModifyAction;
        public const int 删除 = ActionPower.OtherAction;
    }

    /// <summary>
    /// CheckIsLogin 的操作权限（值同 ActionPower）
    /// </summary>
    public static class LimitCode
    {
        public const int 查看 = ActionPower.ReadAction;
        public const int 修改 = ActionPower.ModifyAction;
    }

    /// <summary>
    /// CheckIsLogin 的操作权限，按所在页面的操作取值：列表页为读，添加页为增，数据库备份页为读
    /// </summary>
    public static class EnumAdminChannel
    {
        public const int Admin_Article_Copyfrom = ActionPower.ReadAction;
        public const int Admin_Channel = ActionPower.AddAction;
        public const int Admin_GlobalConfig = ActionPower.ReadAction;
    }

    /// <summary>
    /// BasicPage.AdminMsg 的 flag：0 失败，1 成功
    /// </summary>
    public static class AdminMsgType
    {
        public const int Error = 0;
        public const int Succeed = 1;
        public const int Success = 1;
    }

    /// <summary>
    /// BasicPage.AdminMsg 的 flag：0 失败，1 成功
    /// </summary>
    public static class MsgType
    {
        public const int Error = 0;
        public const int Succeed = 1;
    }

    /// <summary>
    /// BasicPage.AdminMsg 的 flag：0 失败，1 成功
    /// </summary>
    public static class MessageLevel
    {
        public const int Error = 0;
        public const int Success = 1;
    }

    /// <summary>
    /// BasicPage.AdminMsg 的 flag：0 失败，1 成功
    /// </summary>
    public static class Result
    {
        public const int Failed = 0;
        public const int Succeed = 1;
    }

    /// <summary>
    /// BasicPage.AdminMsg 的 flag：自动返回上一页为失败 0，自动转走为成功 1
    /// </summary>
    public static class NoticeType
    {
        public const int 几秒后自动返回上一页 = 0;
        public const int 几秒后自动转走 = 1;
    }

    /// <summary>
    /// BasicPage.AdminMsg 的消息类型 num：1 只列出返回链接
    /// </summary>
    public static class MsgButtonType
    {
        public const int Href = 1;
    }

    /// <summary>
    /// BasicPage.AdminMsg 的消息类型 num：1 只列出返回链接
    /// </summary>
    public static class MsgTarget
    {
        public const int Self = 1;
    }

    /// <summary>
    /// BasicPage.AdminMsg 的消息类型 num：1 只列出返回链接
    /// </summary>
    public static class PageType
    {
        public const int Redirect = 1;
    }

    /// <summary>
    /// BasicPage.AdminMsg 的消息类型 num：1 只列出返回链接
    /// </summary>
    public static class EventLog
    {
        public const int OperId = 1;
    }

    /// <summary>
    /// 业务层异常
    /// </summary>
    public static class CustomException
    {
        /// <summary>
        /// 抛出业务层异常
        /// </summary>
        /// <param name="message">异常信息</param>
        public static void ThrowBllException(string message)
        {
            throw new System.ApplicationException(message);
        }
    }
}

/// <summary>
/// CheckIsLogin 的操作权限（值同 PRINOFEN.Web.ActionPower）
/// </summary>
public static class FunctionPublicVariable
{
    public const int View = PRINOFEN.Web.ActionPower.ReadAction;
    public const int Add = PRINOFEN.Web.ActionPower.AddAction;
    public const int Modif = PRINOFEN.Web.ActionPower.ModifyAction;
    public const int Delete = PRINOFEN.Web.ActionPower.OtherAction;
}
