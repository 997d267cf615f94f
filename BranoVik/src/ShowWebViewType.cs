namespace BranoVik
{
    /// <summary>
    /// 显示内置浏览器类型
    /// </summary>
    public enum ShowWebViewType
    {
        /// <summary>
        /// 不做任何处理
        /// </summary>
        ShowWebViewType_None = 0,

        /// <summary>
        /// 支付物流单
        /// </summary>
        ShowWebViewType_Pay = 1,

        /// <summary>
        /// （展示）显示实名认证界面
        /// </summary>
        ShowWebViewType_Real = 2,
    }
}
