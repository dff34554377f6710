using System;
using System.ComponentModel;
using System.Linq;

using ExplorerFramework;

using MaxExplorerBindings;

using ManagedServices;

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
    public abstract partial class INodePropertyDescriptor<PropertyType_> : GenericPropertyDescriptor<INodeTraversalNode, PropertyType_>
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

        /// <summary>
        /// Initializes a new instance of the <see cref="INodePropertyDescriptor&lt;PropertyType_&gt;"/> 
        /// class whose sets behave as the decorators named by the <see cref="PropertySettings"/>
        /// flags would make them: held as one undo entry, recorded for undo, redrawn.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="displayName">The display name of the property.</param>
        /// <param name="settings">The <see cref="PropertySettings"/> flags.</param>
        public INodePropertyDescriptor(string propertyName, string displayName, int settings)
            : base(propertyName, displayName)
        {
            mSettings = settings;
        }

        /// <summary>
        /// Whether the property is offered on layers; node properties are not, unless a subclass
        /// says so.
        /// </summary>
        public virtual bool IsAvailableOnILayer()
        {
            return false;
        }

        /// <summary>
        /// Starts a set under the settings: opens the hold and records the old value for undo.
        /// </summary>
        private unsafe void BeginSettingsSet(INode* node)
        {
            if (0 != (mSettings & PropertySettings.HoldAccept))
                Scene.Current.BeginHold();
            if (0 != (mSettings & PropertySettings.Undoable))
            {
                IntPtr pointer = (IntPtr)node;
                PropertyType_ oldValue = (PropertyType_)DoINodeGetValue(node);
                Scene.Current.Put(() => DoINodeSetValue((INode*)pointer, oldValue));
            }
        }

        /// <summary>
        /// Ends a set under the settings: accepts the hold as one undo entry and redraws.
        /// </summary>
        private void EndSettingsSet()
        {
            if (0 != (mSettings & PropertySettings.HoldAccept))
                Scene.Current.AcceptHold(String.Format(SceneExplorerResources.GetString("EditPrefix"), Name));
            if (0 != (mSettings & PropertySettings.Redraw))
                Client3ds.ClrViewport.RedrawViews();
        }

        private readonly int mSettings;
    }
}
