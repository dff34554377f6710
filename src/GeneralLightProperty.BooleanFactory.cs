/*
 * Builds a boolean general-light property descriptor from a name, a display-name resource key and
 * a getter/setter pair, then layers decorators around it.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.IO;
using MaxExplorerBindings;

namespace SceneExplorer
{
	/// <summary>
	/// Defines a manipulate for controlling a lighting flag.
	/// </summary>
	[Obsolete("Please use LightShadowProperty and LightOnProperty")]
	public partial class GeneralLightProperty : INodePropertyDescriptor<System.Boolean>
	{
		/// <summary>
		/// The getter and setter delegates pass unchanged into the new GeneralLightProperty, and
		/// callers receive only the outer wrapper, typed as a plain PropertyDescriptor.
		/// </summary>
		protected static System.ComponentModel.PropertyDescriptor Create(
			String propertyName, String displayNameResourceKey,
			GetBooleanGeneralLightMethod getter, SetBooleanGeneralLightMethod setter)
		{
			// RedrawPropertyDecorator wraps the result of UndoablePropertyDecorator.Create, so it
			// is the outermost layer returned.
			return new RedrawPropertyDecorator(UndoablePropertyDecorator.Create(
				new GeneralLightProperty(propertyName, displayNameResourceKey, getter, setter)));
		}
	}
}
