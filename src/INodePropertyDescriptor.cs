using System;
using System.ComponentModel;
using System.Linq;

using ExplorerFramework;

using MaxExplorerBindings;

namespace SceneExplorer
{
    /// <summary>
    /// Defines an abstract class that provides a <see cref="GenericPropertyDescriptor{T,U}"/> 
    /// that saves the display name.
    /// </summary>
    /// <typeparam name="PropertyType_">Type of the the property represented by this class.</typeparam>
    /// <remarks>
    /// This class is meant to be used by other abstract classes which override and 
    /// fully define the <see cref="GenericPropertyDescriptor{T,U}.GetValue"/> and 
    /// <see cref="GenericPropertyDescriptor{T,U}.SetValue"/> methods, 
    /// </remarks>
    public abstract class INodePropertyDescriptor<PropertyType_> : GenericPropertyDescriptor<INodeTraversalNode, PropertyType_>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="INodePropertyDescriptor&lt;PropertyType_&gt;"/> 
        /// class with the specified display name.
        /// </summary>
        /// <param name="propertyName">Name of the property from <see cref="INodeTraversalNode"/> 
        /// for which a <see cref="PropertyDescriptor"/> is being provided.</param>
        public INodePropertyDescriptor(string propertyName)
            : base(propertyName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="INodePropertyDescriptor&lt;PropertyType_&gt;"/> 
        /// class with the specified property name and display name.
        /// </summary>
        /// <param name="propertyName">Name of the property from 
        /// <see cref="INodeTraversalNode"/> for which a <see cref="PropertyDescriptor"/> is 
        /// being provided.</param>
        /// <param name="displayName">The display name to use for 
        /// the property obtained from the resource file.</param>
        public INodePropertyDescriptor(string propertyName, string displayName)
            : base(propertyName, displayName)
        {
        }
    }
}
