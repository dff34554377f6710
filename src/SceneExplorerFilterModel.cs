using System;
using System.ComponentModel;
using ExplorerFramework;
using ManagedServices;

namespace SceneExplorer
{
  #region SceneExplorerFilterModel

  /// <summary>
  /// The SceneExplorerFilterModel extends the FilterModel
  /// class to provide filters reflecting property values supported by SceneExplorer.
  /// </summary>
  public class SceneExplorerFilterModel : FilterModel
  {
    #region Declarations

    /// <summary>
    /// The property name of the NamedSelectionSet property
    /// </summary>
    public static readonly string NamedSelectionSetPropertyName = "NamedSelectionSet";

    #endregion

    #region Object Type Filters

    #region Geometry

    /// <summary>
    /// Gets the Geometry filter item.
    /// </summary>
    public IFilterItem Geometry
    {
      get { return mGeometry; }
    }
    private IFilterItem mGeometry = null;

    #endregion

    #region Shape

    /// <summary>
    /// Gets the Shape filter item.
    /// </summary>
    public IFilterItem Shape
    {
      get { return mShape; }
    }
    private IFilterItem mShape = null;

    #endregion

    #region Light

    /// <summary>
    /// Gets the Light filter item.
    /// </summary>
    public IFilterItem Light
    {
      get { return mLight; }
    }
    private IFilterItem mLight = null;

    #endregion

    #region Camera
    /// <summary>
    /// Gets the Camera filter item.
    /// </summary>
    public IFilterItem Camera
    {
      get { return mCamera; }
    }
    private IFilterItem mCamera = null;

    #endregion

    #region Helper

    /// <summary>
    /// Gets the Helper filter item.
    /// </summary>
    public IFilterItem Helper
    {
      get { return mHelper; }
    }
    private IFilterItem mHelper = null;

    #endregion

    #region SpaceWarp

    /// <summary>
    /// Gets the SpaceWarp filter item.
    /// </summary>
    public IFilterItem SpaceWarp
    {
      get { return mSpaceWarp; }
    }
    private IFilterItem mSpaceWarp = null;

    #endregion

    #region Group

    /// <summary>
    /// Gets the Group filter item.
    /// </summary>
    public IFilterItem Group
    {
      get { return mGroup; }
    }
    private IFilterItem mGroup = null;

    #endregion

    #region Xref

    /// <summary>
    /// Gets the Xref filter item.
    /// </summary>
    public IFilterItem Xref
    {
      get { return mXref; }
    }
    private IFilterItem mXref = null;

    #endregion

    #region Bone

    /// <summary>
    /// Gets the Bone filter item.
    /// </summary>
    public IFilterItem Bone
    {
      get { return mBone; }
    }
    private IFilterItem mBone = null;

    #endregion

    #region Container

    /// <summary>
    /// Gets the Container filter item.
    /// </summary>
    public IFilterItem Container
    {
      get { return mContainer; }
    }
    private IFilterItem mContainer = null;

    #endregion

    #endregion

    #region Display Properties

    #region Frozen

    /// <summary>
    /// Gets the Frozen filter item.
    /// </summary>
    public IFilterItem Frozen
    {
      get { return mFrozen; }
    }
    private IFilterItem mFrozen = null;
    #endregion

    #region Hidden

    /// <summary>
    /// Gets the Hidden filter item.
    /// </summary>
    public IFilterItem Hidden
    {
      get { return mHidden; }
    }
    private IFilterItem mHidden = null;

    #endregion

    #endregion

    #region Named Selection Set

    #region NamedSelectionSet

    /// <summary>
    /// Gets or sets the NamedSelectionSet filter item.
    /// </summary>
    public NamedSelectionSetFilterItem NamedSelectionSet
    {
      get { return mNamedSelectionSet; }
      set
      {
        // Assigning the same instance is a no-op, so no property change is raised and the filter
        // is not removed and re-added.
        if (mNamedSelectionSet != value)
        {
          // The old filter is removed before the field is replaced; otherwise it would stay in the
          // filter list with no reference left to remove it.
          if (null != mNamedSelectionSet)
          {
            // Remove the previous selection set filter.
            RemoveFilter(mNamedSelectionSet);
          }

          mNamedSelectionSet = value;

          // A null value clears the selection set filter without adding a replacement.
          if (null != mNamedSelectionSet)
          {
            // Add the new selection set filter.
            AddFilter(mNamedSelectionSet);
          }

          OnPropertyChanged(NamedSelectionSetPropertyName);
        }
      }
    }
    private NamedSelectionSetFilterItem mNamedSelectionSet = null;

    #endregion

    #endregion

    #region Condition Filter Model

    #region ConditionFilterModel

    /// <summary>
    /// Gets the condition filter model.
    /// </summary>
    public FilterModel ConditionFilterModel
    {
      get { return mConditionFilterModel; }
    }
    private FilterModel mConditionFilterModel = null;

    #endregion

    #endregion

    #region Initialization

    /// <summary>
    /// Initialize a new instance of the SceneExplorerFilterModel class.
    /// </summary>
    public SceneExplorerFilterModel() : base()
    {
      // One property descriptor is shared by every object type filter created below.
      PropertyDescriptor objectTypeProperty = ObjectTypeProperty.Create();

      // Create the object type filters

      mGeometry = new PropertyEqualsFilterItem(objectTypeProperty,
        RegisteredObjectType.Geometry);
      AddFilter(mGeometry);

      mShape = new PropertyEqualsFilterItem(objectTypeProperty,
        RegisteredObjectType.Shape);
      AddFilter(mShape);

      // Light also matches LightTarget, so a light and its target are filtered together.
      mLight = new PropertyAnyFilterItem(objectTypeProperty,
        new RegisteredObjectType[] { RegisteredObjectType.Light, 
                                     RegisteredObjectType.LightTarget });
      AddFilter(mLight);

      // Camera also matches CameraTarget, so a camera and its target are filtered together.
      mCamera = new PropertyAnyFilterItem(objectTypeProperty,
        new RegisteredObjectType[]{ RegisteredObjectType.Camera, 
                                    RegisteredObjectType.CameraTarget });
      AddFilter(mCamera);

      // Helper also matches HelperTarget, so a helper and its target are filtered together.
      mHelper = new PropertyAnyFilterItem(objectTypeProperty, 
        new RegisteredObjectType[]{ RegisteredObjectType.Helper, 
                                    RegisteredObjectType.HelperTarget});
      AddFilter(mHelper);

      mSpaceWarp = new PropertyEqualsFilterItem(objectTypeProperty,
        RegisteredObjectType.SpaceWarp);
      AddFilter(mSpaceWarp);

      mGroup = new PropertyEqualsFilterItem(objectTypeProperty,
        RegisteredObjectType.Group);
      AddFilter(mGroup);

      mXref = new PropertyEqualsFilterItem(objectTypeProperty,
        RegisteredObjectType.Xref);
      AddFilter(mXref);

      mBone = new PropertyEqualsFilterItem(objectTypeProperty,
        RegisteredObjectType.Bone);
      AddFilter(mBone);

      mContainer = new PropertyEqualsFilterItem(objectTypeProperty, 
        RegisteredObjectType.Container);
      AddFilter(mContainer);

      // Create display property filters

      mFrozen = new PropertyEqualsFilterItem(new FrozenProperty(), true);
      AddFilter(mFrozen);

      mHidden = new PropertyEqualsFilterItem(new HiddenProperty(), true);
      AddFilter(mHidden);

      // Create a new FilterModel for conditional filters that's
      // always enabled to allow for future configurable support.
      mConditionFilterModel = new FilterModel();
      // The condition model is added as a nested filter, so all user conditions are combined as
      // one child of this model.
      AddFilter(mConditionFilterModel);
    }

    #endregion

    #region SceneExplorerFilterModelConfiguration

    /// <summary>
    /// Create a new SceneExplorerFilterModelConfiguration instance based on
    /// the current state of this SceneExplorerFilterModel.
    /// </summary>
    public SceneExplorerFilterModelConfiguration CreateConfiguration()
    {
      SceneExplorerFilterModelConfiguration config
        = new SceneExplorerFilterModelConfiguration();

      config.Geometry = Geometry.Enabled;
      config.Shape = Shape.Enabled;
      config.Light = Light.Enabled;
      config.Camera = Camera.Enabled;
      config.Helper = Helper.Enabled;
      config.SpaceWarp = SpaceWarp.Enabled;
      config.Group = Group.Enabled;
      config.Xref = Xref.Enabled;
      config.Bone = Bone.Enabled;
      config.Container = Container.Enabled;
      config.Frozen = Frozen.Enabled;
      config.Hidden = Hidden.Enabled;
      // The selection set item is stored by reference rather than as a plain flag like the filters
      // above.
      config.NamedSelectionSet = NamedSelectionSet;

      // With no conditions, ConditionFilterModel stays unset in the configuration, and applying it
      // later resets the model to disabled And mode.
      if (0 < ConditionFilterModel.FilterList.Count)
      {
        config.ConditionFilterModel
          = CreateConditionFilterModelConfiguration(ConditionFilterModel);
      }

      return config;
    }

    /// <summary>
    /// Apply the configuration that was read from a model file to this 
    /// SceneExplorerFilterModel instance.
    /// </summary>
    /// <param name="configuration">The configuration instance to apply 
    /// to this instance of SceneExplorerFilterModel.</param>
    public void ApplyConfiguration(SceneExplorerFilterModelConfiguration configuration)
    {
      // A null configuration leaves the current state unchanged.
      if (null != configuration)
      {
        Geometry.Enabled = configuration.Geometry;
        Shape.Enabled = configuration.Shape;
        Light.Enabled = configuration.Light;
        Camera.Enabled = configuration.Camera;
        Helper.Enabled = configuration.Helper;
        SpaceWarp.Enabled = configuration.SpaceWarp;
        Group.Enabled = configuration.Group;
        Xref.Enabled = configuration.Xref;
        Bone.Enabled = configuration.Bone;
        Container.Enabled = configuration.Container;
        Frozen.Enabled = configuration.Frozen;
        Hidden.Enabled = configuration.Hidden;
        // This goes through the property setter, so the previous selection set filter is removed
        // and the new one added.
        NamedSelectionSet = configuration.NamedSelectionSet;

        // Existing conditions are cleared first so that applying the configuration replaces them
        // instead of appending to them.
        ConditionFilterModel.FilterList.Clear();
        if (null != configuration.ConditionFilterModel)
        {
          ApplyConditionFilterModelConfiguration(
            configuration.ConditionFilterModel, ConditionFilterModel);
        }
        else
        {
          // These match the state CreateConfiguration omits when the list is empty, so a save and
          // load round trip keeps the model state.
          ConditionFilterModel.Enabled = false;
          ConditionFilterModel.FilterMode = FilterMode.And;
        }
      }
    }

    #region Private

    #region static CreateConditionFilterModelConfiguration

    /// <summary>
    /// Create a configuration instance for the provided condition filter
    /// model instance.
    /// </summary>
    /// <param name="source">The instance of FilterModel class to get the
    /// configuration from.</param>
    /// <returns>A configuration instance for source.</returns>
    private static ConditionFilterModelConfiguration
      CreateConditionFilterModelConfiguration(FilterModel source)
    {
      ConditionFilterModelConfiguration config
        = new ConditionFilterModelConfiguration();

      config.Enabled = source.Enabled;
      config.FilterMode = source.FilterMode;

      // Traverse the condition filter items in the global condition
      // filter model so it's condition filters may be represented
      // in the SceneExplorerState instance.
      foreach (IFilterItem filter in source.FilterList)
      {
        // Only ConditionFilterItem and nested FilterModel entries are saved; other filter kinds
        // are silently dropped.
        ConditionFilterItem conditionFilter = filter as ConditionFilterItem;
        if (null != conditionFilter)
        {
          // Create a new condition filter configuration instance.
          ConditionFilterItemConfiguration conditionFilterConfig
                        = new ConditionFilterItemConfiguration();
          conditionFilterConfig.Enabled = conditionFilter.Enabled;
          // The property is saved by name and resolved again through NodePropertyRegistry on load.
          conditionFilterConfig.Property = conditionFilter.Property.Name;
          conditionFilterConfig.Comparison = conditionFilter.Comparison;
          conditionFilterConfig.ReferenceValue = conditionFilter.ReferenceValue;

          // Add it to this configuration's collection
          config.Conditions.Add(conditionFilterConfig);
        }
        else
        {
          // If it's a FilterModel, recurse
          FilterModel conditionFilterModel = filter as FilterModel;

          if (null != conditionFilterModel)
          {
            // Recursion keeps the nesting, so a sub-model becomes a nested configuration in the
            // same Conditions list.
            config.Conditions.Add(
              CreateConditionFilterModelConfiguration(conditionFilterModel));
          }
        }
      }

      return config;
    }

    #endregion

    #region static ApplyConditionFilterModelConfiguration

    /// <summary>
    /// Apply the condition filter model configuration to a condition filter.
    /// </summary>
    /// <param name="configuration">The source of the data to be applied to 
    /// the source model instance.</param>
    /// <param name="source">The ConditionFilterModel instance that the
    /// condition filter items are are added to as part of the application.</param>
    private static void ApplyConditionFilterModelConfiguration(
      ConditionFilterModelConfiguration configuration, FilterModel source)
    {
      // Set this FilterModel's state.
      source.Enabled = configuration.Enabled;
      // The state is set before the children are added, matching the order used when saving.
      source.FilterMode = configuration.FilterMode;

      // Rebuild the condition filter set from the previous session.
      foreach (object conditionFilter in configuration.Conditions)
      {
        ConditionFilterItemConfiguration conditionFilterItemConfiguration
          = conditionFilter as ConditionFilterItemConfiguration;
        if (null != conditionFilterItemConfiguration)
        {
          // Only register filter property if still available in this version
          PropertyDescriptor filterProperty
            = NodePropertyRegistry.GetInstance().GetProperty(
            conditionFilterItemConfiguration.Property);

          // A saved condition whose property name no longer resolves is skipped rather than
          // failing the whole load.
          if (null != filterProperty)
          {
            ConditionFilterItem conditionFilterItem = new ConditionFilterItem();

            conditionFilterItem.Enabled = conditionFilterItemConfiguration.Enabled;
            conditionFilterItem.Property = filterProperty;
            conditionFilterItem.Comparison = conditionFilterItemConfiguration.Comparison;
            conditionFilterItem.ReferenceValue = conditionFilterItemConfiguration.ReferenceValue;

            // Add the created item
            source.AddFilter(conditionFilterItem);
          }
        }
        else
        {
          ConditionFilterModelConfiguration conditionFilterModelConfiguration
            = conditionFilter as ConditionFilterModelConfiguration;

          if (null != conditionFilterModelConfiguration)
          {
            // Each nested configuration gets a fresh FilterModel that is filled recursively before
            // it is attached.
            FilterModel model = new FilterModel();
            ApplyConditionFilterModelConfiguration(conditionFilterModelConfiguration, model);
            source.AddFilter(model);
          }
        }
      }
    }

    #endregion

    #endregion

    #endregion
  }

  #endregion
}
