using System.Collections.Generic;

namespace DeploymentUtilityUtil
{
    /// <summary>
    /// Exposes the location paths held by an implementing object.
    /// </summary>
    public interface ILocationContainer
    {
        IEnumerable<LocationPath> LocationPaths { get; }
    }
}
