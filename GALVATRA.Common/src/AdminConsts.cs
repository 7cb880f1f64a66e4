namespace GALVATRA.Common
{
    /// <summary>
    /// 后台权限检查 CheckIsLogin 的操作权限：查询 2、添加 4、修改 8、删除 16（同 AdminPremission.PValue 的各位）
    /// </summary>
    public static class PopedomCon
    {
        public const int Query = 2;
        public const int Add = 4;
        public const int Modify = 8;
        public const int Delete = 16;
    }

    /// <summary>
    /// 后台提示 AdminMsg 的 flag：0 失败，1 成功
    /// </summary>
    public static class EnumDialogStyle
    {
        public const int Failured = 0;
        public const int Success = 1;
    }

    /// <summary>
    /// 后台提示 AdminMsg 的消息类型：1 只列出返回链接
    /// </summary>
    public static class EnumDialogTimeout
    {
        public const int OneSecond = 1;
    }
}
