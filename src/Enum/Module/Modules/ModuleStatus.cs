namespace QuaviNia.XTime.Module.Enum.Module.Modules;

/// <summary>
/// 模块状态
/// </summary>
public enum ModuleStatus
{
    /// <summary>
    /// 启用
    /// </summary>
    Enabled,

    /// <summary>
    /// 禁用
    /// </summary>
    Disabled
}
