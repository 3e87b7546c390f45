// STAND-IN: replaces the Swagger attribute library that IBPAManagementService_REST.cs names
// (namespace Swagger.Attributes), which no package registry serves. These attributes are
// metadata only: they carry the documentation text given in the contract, and nothing reads
// them; no operation serves a Swagger document.
using System;

namespace Swagger.Attributes
{
    #region Service attributes

    /// <summary>
    /// Marks a service contract as described under the given base path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false)]
    public class SwaggerAttribute : Attribute
    {
        public SwaggerAttribute(string basePath)
        {
            BasePath = basePath;
        }

        public string BasePath { get; private set; }
    }

    /// <summary>
    /// Title and version of the described service.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false)]
    public class SwaggerServiceInfoAttribute : Attribute
    {
        public SwaggerServiceInfoAttribute(string title, string version)
        {
            Title = title;
            Version = version;
        }

        public string Title { get; private set; }
        public string Version { get; private set; }
    }

    #endregion

    #region Operation attributes

    /// <summary>
    /// The group an operation is listed under; hidden leaves it out of the description.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class SwaggerTagAttribute : Attribute
    {
        public SwaggerTagAttribute(string name, bool hidden = false)
        {
            Name = name;
            Hidden = hidden;
        }

        public string Name { get; private set; }
        public bool Hidden { get; private set; }
    }

    /// <summary>
    /// Summary and description of an operation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class SwaggerPathAttribute : Attribute
    {
        public SwaggerPathAttribute(string summary = null, string description = null)
        {
            Summary = summary;
            Description = description;
        }

        public string Summary { get; private set; }
        public string Description { get; private set; }
    }

    /// <summary>
    /// A request header that an operation declares, such as the Basic Authorization header.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class SwaggerHeaderAttribute : Attribute
    {
        public SwaggerHeaderAttribute(string name, string description = null, bool required = false, string type = null)
        {
            Name = name;
            Description = description;
            Required = required;
            Type = type;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public bool Required { get; private set; }
        public string Type { get; private set; }
    }

    #endregion

    #region Parameter attributes

    /// <summary>
    /// Describes an operation parameter. The leading flag marks a parameter taken from the path;
    /// Required may also be set by name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
    public class SwaggerParameterAttribute : Attribute
    {
        public SwaggerParameterAttribute(bool required = false, string description = null)
        {
            Required = required;
            Description = description;
        }

        public bool Required { get; set; }
        public string Description { get; set; }
    }

    #endregion
}
