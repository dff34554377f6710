using System;
using ExplorerFramework;
using MaxExplorerBindings;

namespace SceneExplorer
{
    /// @brief A property registry to provide properties specific to objects in the scene.
    /// 
    /// An instance of this class acts as the central management point for 
    /// scene information.
    ///
    /// @internalref SceneExplorer::NodePropertyRegistry
    public class NodePropertyRegistry : PropertyRegistry
    {
        /// <summary>
        /// The registry is a process-wide singleton built once by the static field initializer, so
        /// every explorer shares one property list.
        /// </summary>
        public static NodePropertyRegistry GetInstance()
        {
            return sInstance;
        }

        /// <summary>
        /// Properties are added in the order they are listed here; keep the calls together when
        /// adding a property so the registration order stays easy to follow.
        /// </summary>
        NodePropertyRegistry() :
            base()
        {
            //Name
            this.AddProperty(NameProperty.Create());

            //Type
            this.AddProperty(ObjectTypeProperty.Create());

            //Wireframe Color
            this.AddProperty(WireColorProperty.Create());

            //Face Count
            this.AddProperty(ObjectFaceCountProperty.Create());

            //Hidden
            this.AddProperty(DisplayFlagProperty.CreateHiddenProperty());
            //Frozen
            this.AddProperty(DisplayFlagProperty.CreateFrozenProperty());
            //See Through
            this.AddProperty(DisplayFlagProperty.CreateSeeThroughProperty());
            //Box Mode
            this.AddProperty(DisplayFlagProperty.CreateBoxModeProperty());
            //Back Face Cull
            this.AddProperty(DisplayFlagProperty.CreateBackFaceCullProperty());
            //Edges Only 
            this.AddProperty(InvertedDisplayFlagProperty.CreateEdgesOnlyProperty());
            //Vertex Ticks 
            this.AddProperty(DisplayFlagProperty.CreateVertexTicksProperty());
            //Trajectory 
            this.AddProperty(DisplayFlagProperty.CreateTrajectoryProperty());
            //Ignore Extents 
            this.AddProperty(DisplayFlagProperty.CreateIgnoreExtentsProperty());
            //Show Frozen in Gray
            this.AddProperty(InvertedDisplayFlagProperty.CreateShowFrozenInGrayProperty());
            //Vertex Channel Display
            this.AddProperty(DisplayFlagProperty.CreateVertexChannelDisplayProperty());

            //Revit Category and Attributes
            RevitAttributeProperty.CreateRevitAttributeProperties(this);

            //Illuminate in Lightmap
            this.AddProperty(NodeShadingProperty.CreateIlluminateProperty());
            //Locked
            this.AddProperty(NodeShadingProperty.CreateLockedProperty());
            //Shadowing in Lightmap
            this.AddProperty(NodeShadingProperty.CreateShadowingProperty());

            //Light Color
            this.AddProperty(LightColorProperty.CreateLightColorProperty());
            //Light Multiplier
            this.AddProperty(LightMultiplierProperty.Create());
            //Light Map Size
            this.AddProperty(LightMapSizeProperty.Create());
            //Light On
            this.AddProperty(LightOnProperty.Create());
            //Cast Shadows
            this.AddProperty(LightShadowProperty.Create());
            //Shadow Type
            this.AddProperty(ShadowTypeProperty.Create());
            //Light Map Bias
            this.AddProperty(LightMapBiasProperty.Create());
            //Sample Range
            this.AddProperty(ShadowSampleRangeProperty.Create());

            // Has Material
            this.AddProperty(HasMaterialProperty.Create());

            // Container Imported
            this.AddProperty(ContainerImportedProperty.Create());

            // Container Loaded
            this.AddProperty(ContainerLoadedProperty.Create());

            // Container Local Definition
            this.AddProperty(ContainerLocalDefinitionProperty.Create());

            // Container Open
            this.AddProperty(ContainerOpenProperty.Create());

            // Container Override
            this.AddProperty(ContainerOverrideProperty.Create());

            // Container Source Definition
            this.AddProperty(ContainerSourceDefinitionProperty.Create());

            // Container Source Rules
            this.AddProperty(ContainerSourceRulesProperty.Create());
        }

        /// <summary>
        /// Created eagerly when the class is first touched, so the constructor runs before any
        /// caller can reach GetInstance.
        /// </summary>
        private static NodePropertyRegistry sInstance = new NodePropertyRegistry();
    }
}
