namespace QuaviNia.XTime.Module.Enum.Module.Modules;

/// <summary>
/// 模块类型
/// </summary>
public enum ModuleType
{
    /// <summary>
    /// 业务模块
    /// </summary>
    Business,

    /// <summary>
    /// 系统模块
    /// </summary>
    System
}
