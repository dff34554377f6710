using System;
using System.ComponentModel;
using System.IO;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
	/// <summary>
	/// Defines a manipulator for controlling a wireflag.
	/// </summary>
	public partial class DisplayFlagProperty : INodePropertyDescriptor<System.Boolean>
	{
		/// <summary>
		/// Each wire flag supplies its own getter and setter; the change is recorded for undo and
		/// then the views are redrawn.
		/// </summary>
		protected static System.ComponentModel.PropertyDescriptor Create(string propertyName, string displayNameResourceKey, GetBooleanMethod getter, SetBooleanMethod setter)
		{
			return new MaxExplorerBindings.RedrawPropertyDecorator(MaxExplorerBindings.UndoablePropertyDecorator.Create(
				new DisplayFlagProperty(propertyName, displayNameResourceKey, getter, setter)));
		}
	}
}
