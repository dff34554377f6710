using System;
using System.ComponentModel;
using System.Text;

namespace SceneExplorer
{
   /// <summary>
   /// Decorates a property descriptor and keeps an undo text built from the
   /// decorated property's name.
   /// </summary>
   public class HoldAcceptPropertyDecorator : ExplorerFramework.PropertyDescriptorDecoratorAdapter
   {
      #region Constructors
      public HoldAcceptPropertyDecorator(System.ComponentModel.PropertyDescriptor decorated) : base(decorated)
      {
         // EditPrefix is a format string whose {0} takes the property name, e.g. "NameProperty"
         // gives the undo label for a name edit.
         mUndoText = System.String.Format(SceneExplorer.SceneExplorerResources.GetResourceManager().GetString("EditPrefix"), decorated.Name);
      }
      #endregion

      #region Public
      /// <summary>
      /// Sets the value as one host undo entry labelled with the undo text.
      /// </summary>
      public override void SetValue(object component, object value)
      {
         ManagedServices.Scene.Current.BeginHold();
         base.SetValue(component, value);
         ManagedServices.Scene.Current.AcceptHold(mUndoText);
      }
      #endregion

      #region Data
      private string mUndoText;
      #endregion
   }
}
