namespace QuaviNia.XTime.Enum;

/// <summary>
/// 目标类型
/// </summary>
public enum TargetType
{
    /// <summary>
    /// 内部链接，在中部显示Url的页面
    /// </summary>
    LinkInner,

    /// <summary>
    /// 外部链接
    /// </summary>
    LinkOuter,

    /// <summary>
    /// 跳转默认地址，展示Redirect
    /// </summary>
    Redirect
}
