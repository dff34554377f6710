using System;
using System.ComponentModel;
using MaxExplorerBindings;
using ExplorerFramework;
using System.Drawing;
using CSharpUtilities.SynchronizeInvoke;

namespace SceneExplorer
{
	/// <summary>
	/// Defines a property for controlling a light color.
	/// </summary>
	public partial class LightColorProperty : INodePropertyDescriptor<System.Drawing.Color>
	{
		/// <summary>
		/// Light colour edits go through undo and then redraw, the same as the boolean light
		/// properties.
		/// </summary>
		protected static System.ComponentModel.PropertyDescriptor Create(
			String propertyName, String displayNameResourceKey,
			GetLightColorMethod getter, SetLightColorMethod setter)
		{
			return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(
				new LightColorProperty(propertyName, displayNameResourceKey, getter, setter)));
		}
	}
}
