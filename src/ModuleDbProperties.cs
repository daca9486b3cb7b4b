namespace QuaviNia.XTime.Module;

/// <summary>
/// Static settings are read when table names and schema are built, so set them once at startup
/// before the database model is created.
/// </summary>
public static class ModuleDbProperties
{
    /// <summary>
    /// 表前缀
    /// </summary>
    public static string DbTablePrefix { get; set; } = "Module";

    /// <summary>
    /// 数据库架构
    /// </summary>
    public static string DbSchema { get; set; } = null;

    /// <summary>
    /// 连接字符串名称
    /// </summary>
    public const string ConnectionStringName = "Module";
}
