/*
 * Contract for a menu layer that declares which menu identifiers it applies to and modifies a root
 * SubMenu, given a URL helper, in a set order.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;

namespace PelveTix.Shared.Server.Services.Menu
{
    public abstract class MenuLayerBase
    {
        public abstract string LayerHandle { get; }
        public abstract double LayerOrder { get;  }
        public abstract bool IsApplicableForMenuIdentifier(string menuIdentifier);
        public abstract void Apply(SubMenu rootNode,  IUrlHelper urlHelper);
    }
}
