/*
 * Holds a module record as an audited aggregate root with name, code, author details,
 * configuration text, status, type and sort order. The internal constructor keeps creation inside
 * this assembly and copies each argument straight into its property. Fluent setters then shape the
 * instance, each returning the same object so calls can be chained. Only SetName, SetStatus and
 * SetType check their input; the other setters assign whatever they receive, and their bodies do
 * not check the length attributes on their parameters. Code has no setter method and is written
 * directly, as the manager's SetCode does.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;
using QuaviNia.XTime.Module.Enum.Module.Modules;

namespace QuaviNia.XTime.Module.Module
{
    /// <summary>
    /// 模块
    /// </summary>
    public class Modules: FullAuditedAggregateRoot<Guid>
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 开发人员邮箱
        /// </summary>
        public string AuthorEmail { get; set; }

        /// <summary>
        /// 开发人员
        /// </summary>
        public string AuthorName { get; set; }

        /// <summary>
        /// 开发人员手机
        /// </summary>
        public string AuthorMobile { get; set; }

        /// <summary>
        /// 开发人员团队网站
        /// </summary>
        public string AuthorUrl { get; set; }

        /// <summary>
        /// 模块配置
        /// </summary>
        public string Config { get; set; }

        /// <summary>
        /// 安装时的初始数据
        /// </summary>
        public string InstallData { get; set; }

        /// <summary>
        /// 模块状态
        /// </summary>
        public ModuleStatus Status { get; set; }

        /// <summary>
        /// 模块类型
        /// </summary>
        public ModuleType Type { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// Assigns every argument without validation; the manager passes empty placeholders here
        /// and relies on the setters afterwards.
        /// </summary>
        internal Modules(
        Guid id,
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
        int sort
        )
        : base(id)
        {
            Name = name;
            Code = code;
            Synopsis = synopsis;
            Description = description;
            AuthorEmail = authorEmail;
            AuthorName = authorName;
            AuthorMobile = authorMobile;
            AuthorUrl = authorUrl;
            Config = config;
            InstallData = installData;
            Status = status;
            Type = type;
            Sort = sort;
        }

        /// <summary>
        /// 设置模块名称
        /// </summary>
        /// <param name="name">模块名称</param>
        public Modules SetName([MaxLength(200)] string name)
        {
            // ABP's Check throws an ArgumentException for null, empty or whitespace names, leaving
            // Name unchanged.
            Check.NotNullOrWhiteSpace(name, nameof(name));
            Name = name;
            return this;
        }

        /// <summary>
        /// 设置模块描述
        /// </summary>
        /// <param name="description">模块描述</param>
        public Modules SetDescription(string description)
        {
            // No checks: null or empty descriptions are stored as given.
            Description = description;
            return this;
        }

        /// <summary>
        /// 设置模块简介
        /// </summary>
        /// <param name="synopsis">模块简介</param>
        public Modules SetSynopsis([MaxLength(500)] string synopsis)
        {
            // The 500 limit in the attribute is not enforced by this body.
            Synopsis = synopsis;
            return this;
        }

        /// <summary>
        /// 设置开发人员邮箱
        /// </summary>
        /// <param name="authorEmail">开发人员邮箱</param>
        public Modules SetAuthorEmail([MinLength(7)][MaxLength(100)] string authorEmail)
        {
            // Stored as given; the body checks neither the length attributes nor the email's form.
            AuthorEmail = authorEmail;
            return this;
        }
        
        /// <summary>
        /// 设置开发人员
        /// </summary>
        /// <param name="authorName">开发人员</param>
        public Modules SetAuthorName([MaxLength(200)] string authorName)
        {
            AuthorName = authorName;
            return this;
        }

        /// <summary>
        /// 设置开发人员手机
        /// </summary>
        /// <param name="authorMobile">开发人员手机</param>
        public Modules SetAuthorMobile([MaxLength(100)] string authorMobile)
        {
            AuthorMobile = authorMobile;
            return this;
        }

        /// <summary>
        /// 设置开发人员团队网站
        /// </summary>
        /// <param name="authorUrl">开发人员团队网站</param>
        public Modules SetAuthorUrl([MaxLength(500)] string authorUrl)
        {
            AuthorUrl = authorUrl;
            return this;
        }

        /// <summary>
        /// 设置模块配置
        /// </summary>
        /// <param name="config">模块配置</param>
        public Modules SetConfig(string config)
        {
            // The configuration text is stored as an unparsed string, with no check of its
            // content.
            Config = config;
            return this;
        }

        /// <summary>
        /// 设置安装时的初始数据
        /// </summary>
        /// <param name="installData">安装时的初始数据</param>
        public Modules SetInstallData(string installData)
        {
            InstallData = installData;
            return this;
        }

        /// <summary>
        /// 设置模块状态
        /// </summary>
        /// <param name="status">模块状态</param>
        /// <exception cref="ArgumentException">模块状态不规范</exception>
        public Modules SetStatus(ModuleStatus status)
        {
            // Enum.IsDefined rejects a value cast from an integer that matches no named
            // ModuleStatus member. When it throws, Status keeps its old value.
            if (!System.Enum.IsDefined(typeof(ModuleStatus), status))
            {
                throw new ArgumentException("status is not correct!");
            }
            Status = status;
            return this;
        }

        /// <summary>
        /// 设置模块类型
        /// </summary>
        /// <param name="type">模块类型</param>
        /// <exception cref="ArgumentException">模块类型不规范</exception>
        public Modules SetType(ModuleType type)
        {
            // Same rule as SetStatus: only named ModuleType members pass, and a failure leaves
            // Type unchanged.
            if (!System.Enum.IsDefined(typeof(ModuleType), type))
            {
                throw new ArgumentException("type is not correct!");
            }
            Type = type;
            return this;
        }

        /// <summary>
        /// 设置排序
        /// </summary>
        /// <param name="sort">排序</param>
        public Modules SetSort(int sort)
        {
            // Any int is accepted, zero and negatives included.
            Sort = sort;
            return this;
        }
    }
}
