/*
 * Plain exported menu node with display data, ordering value and child nodes, produced by the
 * Export methods of menu items.
 */
using System.Collections.Generic;

namespace PelveTix.Shared.Server.Services.Menu
{
    public class MenuItem
    {
        public string Label { get; set; }
        public string Html { get; set; }
        public string Icon { get; set; }
        public string Href { get; set; }
        public string Target { get; set; }
        public double SortOrder { get; set; }
        public bool AlwaysExpanded { get; set; }
        /// <summary>
        /// Set to a list by SubMenu export; MenuLink export leaves it null.
        /// </summary>
        public IList<MenuItem> Children { get; set; }
    }
}
