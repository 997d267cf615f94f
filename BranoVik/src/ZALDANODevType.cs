namespace BranoVik
{
    /// <summary>
    /// 设备类型枚举
    /// </summary>
    public enum ZALDANODevType
    {
        /// <summary>
        /// 开票机
        /// </summary>
        ZALDANODevType_I = 1,

        /// <summary>
        /// 查询机
        /// </summary>
        ZALDANODevType_II = 2,
    }
}
