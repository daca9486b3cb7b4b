/*
 * Creates and updates module entities through the module repository and keeps every stored code
 * unique. Both CreateAsync and UpdateAsync send the code through SetCode first. SetCode looks up a
 * module with the trimmed code and throws if that module is a different one. The two methods then
 * apply the entity's own setters and persist through the repository's insert or update. The only
 * shared state is the injected repository.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Module.Enum.Module.Modules;

namespace QuaviNia.XTime.Module.Module.Manager;

/// <summary>
/// 模块领域服务
/// </summary>
public class ModulesManager : DomainService
{
    /// <summary>
    /// Injected through the constructor; every lookup and write in this service goes through it.
    /// </summary>
    private readonly IModulesRepository _modulesRepository;
    public ModulesManager(IModulesRepository modulesRepository)
    {
        _modulesRepository= modulesRepository;
    }

    /// <summary>
    /// 创建模块
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="code">编码</param>
    /// <param name="synopsis">简介</param>
    /// <param name="description">描述</param>
    /// <param name="authorEmail">开发人员邮箱</param>
    /// <param name="authorName">开发人员</param>
    /// <param name="authorMobile">开发人员手机</param>
    /// <param name="authorUrl">开发人员团队网站</param>
    /// <param name="config">模块配置</param>
    /// <param name="installData">安装时的初始数据</param>
    /// <param name="status">模块状态</param>
    /// <param name="type">模块类型</param>
    /// <param name="sort">排序</param>
    public async Task<Modules> CreateAsync(
        string name,
        string code,
        string synopsis,
        string description,
        string authorEmail,
        string authorName,
        string authorMobile,
        string authorUrl,
        string config,
        string installData,
        ModuleStatus status,
        ModuleType type,
        int sort)
    {
        // The entity starts with empty strings, so SetCode below takes its new-entity branch,
        // where any existing module with the same trimmed code is a clash. The placeholder status,
        // type and sort are overwritten by the setters that follow.
        var modules = new Modules(GuidGenerator.Create(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, ModuleStatus.Enabled, ModuleType.Business, 0);
        // Runs first, so a duplicate code throws before any other field is set or anything is
        // inserted.
        await SetCode(modules, code)
        .ConfigureAwait(false);
        // SetName throws for a null or whitespace name, which also stops the insert.
        modules.SetName(name);
        modules.SetSynopsis(synopsis);
        modules.SetDescription(description);
        modules.SetStatus(status);
        modules.SetSort(sort);
        modules.SetAuthorEmail(authorEmail);
        modules.SetAuthorName(authorName);
        modules.SetAuthorMobile(authorMobile);
        modules.SetAuthorUrl(authorUrl);
        modules.SetConfig(config);
        modules.SetInstallData(installData);
        modules.SetStatus(status);
        modules.SetType(type);
        modules.SetSort(sort);
        // The repository returns the inserted entity, which replaces the local reference.
        modules = await _modulesRepository.InsertAsync(modules).ConfigureAwait(false);
        return modules;

    }

    /// <summary>
    /// 修改模块
    /// </summary>
    /// <param name="id"></param>
    /// <param name="name">名称</param>
    /// <param name="code">编码</param>
    /// <param name="synopsis">简介</param>
    /// <param name="description">描述</param>
    /// <param name="authorEmail">开发人员邮箱</param>
    /// <param name="authorName">开发人员</param>
    /// <param name="authorMobile">开发人员手机</param>
    /// <param name="authorUrl">开发人员团队网站</param>
    /// <param name="config">模块配置</param>
    /// <param name="installData">安装时的初始数据</param>
    /// <param name="status">模块状态</param>
    /// <param name="sort">排序</param>
    public virtual async Task<Modules> UpdateAsync(
        [Required(ErrorMessage = "{0}不能为空。")]Guid id,
        string name,
        string code,
        string synopsis,
        string description,
        string authorEmail,
        string authorName,
        string authorMobile,
        string authorUrl,
        string config,
        string installData,
        ModuleStatus status,
        int sort)
    {
        // Fetches by id through a list query and takes the first match; no match gives null.
        var modules = (await _modulesRepository.GetListAsync(x => x.Id == id).ConfigureAwait(false)).FirstOrDefault();

        if (modules == null)
        {
            // The parameter name fills the placeholder, and the text goes in as the message.
            throw new BusinessException(message: $"{nameof(id)}不存在。");
        }

        // The loaded module already has a code, so SetCode takes its second branch. A module found
        // with the same trimmed code is a clash only if its Id differs, so resubmitting the
        // module's own code passes.
        await SetCode(modules, code)
        .ConfigureAwait(false);
        modules.SetName(name);
        modules.SetSynopsis(synopsis);
        modules.SetDescription(description);
        modules.SetStatus(status);
        modules.SetSort(sort);
        modules.SetAuthorEmail(authorEmail);
        modules.SetAuthorName(authorName);
        modules.SetAuthorMobile(authorMobile);
        modules.SetAuthorUrl(authorUrl);
        modules.SetConfig(config);
        modules.SetInstallData(installData);
        modules.SetStatus(status);
        modules.SetSort(sort);
        // Type is not among this method's parameters, so the stored type is kept unchanged when
        // saving.
        modules = await _modulesRepository.UpdateAsync(modules).ConfigureAwait(false);
        return modules;

    }

    /// <summary>
    /// 设置模块编码
    /// </summary>
    /// <param name="modules">模块</param>
    /// <param name="code">模块编码</param>
    /// <exception cref="ArgumentException"></exception>
    public async Task SetCode(
        [Required(ErrorMessage = "{0}不能为空。")] Modules modules,
        [Required(ErrorMessage = "{0}不能为空。")]
        [MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")]
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        string code)
    {
        // The lookup and the stored value are both trimmed, so " abc " and "abc" are one code.
        var model = (await _modulesRepository.GetListAsync(x => x.Code == code.Trim())
            .ConfigureAwait(false)
            ).FirstOrDefault();

        //验证重名
        if (string.IsNullOrEmpty(modules.Code))
        {
            // Branch for an entity with no code yet, as built by CreateAsync: any match means
            // another module already owns the code.
            if (model != null)
            {
                throw new ArgumentException($"{nameof(code)}已经存在。");
            }
        }
        else
        {
            // Example: module A holds "abc". Updating A with " abc " finds A itself and passes,
            // while updating module B with "abc" finds A and throws.
            if (model != null && model.Id != modules.Id)
            {
                throw new ArgumentException($"{nameof(code)}已经存在。");
            }
        }

        // The code is stored trimmed, only after both checks pass; nothing is persisted here, and
        // the caller saves the entity.
        modules.Code = code.Trim();
    }
}
