/*
 * Marker attributes for parameters, methods, classes and properties. None of them has behavior;
 * they matter only to tooling that reads them by reflection. A few keep a constructor string in a
 * property that only the constructor can set. Three of the view-related ones derive from
 * PathReferenceAttribute and so inherit BasePath. The AttributeUsage on each fixes where it may be
 * placed, and the compiler rejects any other target.
 */
using System;

namespace Chat.Core.Annotations
{
  [AttributeUsageAttribute(AttributeTargets.Parameter, Inherited=true)]
  public sealed class InstantHandleAttribute : Attribute {}

  [AttributeUsageAttribute(AttributeTargets.Method, Inherited=true)]
  public sealed class PureAttribute : Attribute {}

  /// <summary>
  /// Not sealed, unlike the other attributes here, so the area, partial view and view attributes
  /// below can derive from it and share BasePath.
  /// </summary>
  [AttributeUsageAttribute(AttributeTargets.Parameter)]
  public class PathReferenceAttribute : Attribute {
    public PathReferenceAttribute() {}
    /// <summary>
    /// The parameter carries this same attribute, which marks the base path argument itself as a
    /// path reference.
    /// </summary>
    public PathReferenceAttribute([PathReference] string basePath) {
      BasePath = basePath;
    }

    [NotNull]
    public string BasePath { get; private set; }
  }

  // ASP.NET MVC attributes

  [AttributeUsageAttribute(AttributeTargets.Class, AllowMultiple=true)]
  public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute {
    /// <summary>
    /// AllowMultiple lets one class list several location formats. The same holds for each of the
    /// six format attributes in this group.
    /// </summary>
    public AspMvcAreaMasterLocationFormatAttribute(string format) {
    }
  }
  [AttributeUsageAttribute(AttributeTargets.Class, AllowMultiple=true)]
  public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute {
    public AspMvcAreaPartialViewLocationFormatAttribute(string format) {
    }
  }
  [AttributeUsageAttribute(AttributeTargets.Class, AllowMultiple=true)]
  public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute {
    public AspMvcAreaViewLocationFormatAttribute(string format) {
    }
  }
  [AttributeUsageAttribute(AttributeTargets.Class, AllowMultiple=true)]
  public sealed class AspMvcMasterLocationFormatAttribute : Attribute {
    public AspMvcMasterLocationFormatAttribute(string format) {
    }
  }
  [AttributeUsageAttribute(AttributeTargets.Class, AllowMultiple=true)]
  public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute {
    public AspMvcPartialViewLocationFormatAttribute(string format) {
    }
  }
  [AttributeUsageAttribute(AttributeTargets.Class, AllowMultiple=true)]
  public sealed class AspMvcViewLocationFormatAttribute : Attribute {
    public AspMvcViewLocationFormatAttribute(string format) {
    }
  }
  
  /// <summary>
  /// Allowed on methods as well as parameters. The optional string is kept in AnonymousProperty,
  /// and the parameterless constructor leaves that property unassigned.
  /// </summary>
  [AttributeUsageAttribute(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcActionAttribute : Attribute {
    public AspMvcActionAttribute() {}
    public AspMvcActionAttribute([NotNull] string anonymousProperty) {
      AnonymousProperty = anonymousProperty;
    }

    [NotNull]
    public string AnonymousProperty { get; private set; }
  }

  /// <summary>
  /// Derives from PathReferenceAttribute, so both constructors run the base parameterless
  /// constructor first and BasePath stays unassigned. Only AnonymousProperty is set here.
  /// </summary>
  [AttributeUsageAttribute(AttributeTargets.Parameter)]
  public sealed class AspMvcAreaAttribute : PathReferenceAttribute {
    public AspMvcAreaAttribute() {}
    public AspMvcAreaAttribute([NotNull] string anonymousProperty) {
      AnonymousProperty = anonymousProperty; 
    }

    [NotNull]
    public string AnonymousProperty { get; private set; }
  }

  [AttributeUsageAttribute(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcControllerAttribute : Attribute {
    public AspMvcControllerAttribute() {}
    public AspMvcControllerAttribute([NotNull] string anonymousProperty) {
      AnonymousProperty = anonymousProperty; 
    }

    [NotNull]
    public string AnonymousProperty { get; private set; }
  }

  [AttributeUsageAttribute(AttributeTargets.Parameter)]
  public sealed class AspMvcMasterAttribute : Attribute {}

  [AttributeUsageAttribute(AttributeTargets.Parameter)]
  public sealed class AspMvcModelTypeAttribute : Attribute {}

  /// <summary>
  /// Permitted on methods as well as parameters, and inherits BasePath. AspMvcViewAttribute below
  /// has the same targets and the same base.
  /// </summary>
  [AttributeUsageAttribute(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute {}

  [AttributeUsageAttribute(AttributeTargets.Class | AttributeTargets.Method)]
  public sealed class AspMvcSupressViewErrorAttribute : Attribute {}

  [AttributeUsageAttribute(AttributeTargets.Parameter)]
  public sealed class AspMvcDisplayTemplateAttribute : Attribute {}

  [AttributeUsageAttribute(AttributeTargets.Parameter)]
  public sealed class AspMvcEditorTemplateAttribute : Attribute {}

  [AttributeUsageAttribute(AttributeTargets.Parameter)]
  public sealed class AspMvcTemplateAttribute : Attribute {}

  [AttributeUsageAttribute(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcViewAttribute : PathReferenceAttribute {}
  
  /// <summary>
  /// The only attribute in this group that may also be placed on properties.
  /// </summary>
  [AttributeUsageAttribute(AttributeTargets.Parameter | AttributeTargets.Property)]
  public sealed class AspMvcActionSelectorAttribute : Attribute {}

  /// <summary>
  /// Inherited=true is already the AttributeUsage default, so stating it here and on the first two
  /// markers changes nothing.
  /// </summary>
  [AttributeUsageAttribute(AttributeTargets.Parameter | AttributeTargets.Method, Inherited = true)]
  public sealed class RazorSectionAttribute : Attribute {}
}
