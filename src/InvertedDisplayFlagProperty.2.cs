using System;
using System.ComponentModel;
using System.IO;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
	/// <summary>
	/// Defines a manipulator for controlling an inversed wireflag.
	/// </summary>
	public partial class InvertedDisplayFlagProperty : INodePropertyDescriptor<System.Boolean>
	{
		/// <summary>
		/// The getter and setter are used as given, and the value inversion is handled inside the
		/// class's other part.
		/// </summary>
		protected static System.ComponentModel.PropertyDescriptor Create(string propertyName, string displayNameResourceKey, GetBooleanMethod getter, SetBooleanMethod setter)
		{
			return new MaxExplorerBindings.RedrawPropertyDecorator(MaxExplorerBindings.UndoablePropertyDecorator.Create(
				new InvertedDisplayFlagProperty(propertyName, displayNameResourceKey, getter, setter)));
		}
	}
}
