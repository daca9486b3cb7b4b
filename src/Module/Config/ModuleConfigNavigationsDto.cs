using System;
using System.Collections.Generic;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.Module.Module.Config;
/// <summary>
/// One navigation menu entry; entries nest through ChildNavigations, and ParentId and Layer give
/// the position in the tree.
/// </summary>
public class ModuleConfigNavigationsDto
{
    /// <summary>
    /// 导航栏标题
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// 导航编码
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// ICO
    /// </summary>
    public string ICO { get; set; }

    /// <summary>
    /// 要跳转的链接，且当TargetType为LinkInner时，且当前子菜单不存在时，此url生效跳转中部显示跳转页面，存在子菜单则跳转到子菜单的第一个跳转页面
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// 要跳转的页面参数，仅在TargetType为LinkInner或LinkOuter时起作用，如果Url为空，此参数也无效
    /// </summary>
    public string Parameter { get; set; }

    /// <summary>
    /// 导航栏权限
    /// </summary>
    public string Permission { get; set; }

    /// <summary>
    /// 前端页面页面路径
    /// </summary>
    public string PageFilePath { get; set; }

    /// <summary>
    /// 父id，当为空时为顶级节点
    /// </summary>
    public Guid? ParentId { get; set; }

    /// <summary>
    /// 深度，0表示父级，从0开始增长
    /// </summary>
    public int Layer { get; set; }

    /// <summary>
    /// 目标类型
    /// </summary>
    public TargetType TargetType { get; set; }

    /// <summary>
    /// 是否显示
    /// </summary>
    public bool IsShow { get; set; }

    /// <summary>
    /// 推荐
    /// </summary>
    public bool IsRecommend { get; set; }

    /// <summary>
    /// 缓存
    /// </summary>
    public bool CacheAble { get; set; }

    /// <summary>
    /// 高亮
    /// </summary>
    public string Highlight { get; set; }

    /// <summary>
    /// 跳转的路径，目标类型为跳转默认地址展示此属性
    /// </summary>
    public string Redirect { get; set; }

    /// <summary>
    /// 菜单通知是对于菜单消息，单独设置一定的状态
    /// </summary>
    public string Meta { get; set; }

    /// <summary>
    /// 菜单通知的展示路由
    /// </summary>
    public string MetaUrl { get; set; }

    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; }

    /// <summary>
    /// 子菜单
    /// </summary>
    public List<ModuleConfigNavigationsDto> ChildNavigations { get; set; }
}
