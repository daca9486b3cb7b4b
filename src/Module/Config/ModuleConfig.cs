/*
 * Serializable module configuration whose navigation list starts empty rather than null.
 */
using System.Collections.Generic;

namespace QuaviNia.XTime.Module.Module.Config;
[System.Serializable]
public class ModuleConfig
{
    /// <summary>
    /// 模块导航
    /// </summary>
    public List<ModuleConfigNavigationsDto> Navigations { get; set; } = new();
}
