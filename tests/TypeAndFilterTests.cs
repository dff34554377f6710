/*
 * Tests how scene nodes are classified into object types, and how that classification can be
 * extended by registering class ids or custom handlers. It also tests how the filter model
 * combines its built-in, named-selection-set and condition filters, and how filter and explorer
 * configurations are saved and restored. The scene helpers (Reset, Node, Get, Column, Find,
 * Explorer) come from the statically imported TestScene, and most tests call Reset first.
 * Registrations go into the static ObjectTypeProperty registry, so TypeRegistration removes them
 * in a finally block to keep them from reaching other tests.
 */
using System;
using System.IO;
using System.Linq;
using ExplorerFramework;
using ManagedServices;
using Xunit;
using static SceneExplorer.Tests.TestScene;

namespace SceneExplorer.Tests
{
    /// <summary>Object types, filters, filter configurations, comparisons and explorer configurations.</summary>
    public class TypeAndFilterTests
    {
        /// <summary>
        /// Reads the node's "Type" property and casts it to ObjectType, so the assertions compare
        /// the value the Type column would give.
        /// </summary>
        private static ObjectType TypeOf(SceneNode node)
        {
            return (ObjectType)Get("Type", node);
        }

        [Fact]
        public void TypeColumn()
        {
            Reset();
            // Each target node points at its owner through TargetOf, and is expected to be
            // classified from that owner: a light's target as LightTarget, a camera's as
            // CameraTarget.
            SceneNode spot = Node("Spot001", Ids.Light), camera = Node("Camera001", Ids.Camera);
            SceneNode spotTarget = Node("Spot001.Target"), cameraTarget = Node("Camera001.Target");
            spotTarget.TargetOf = spot;
            cameraTarget.TargetOf = camera;
            SceneNode group = Node("Group001", Ids.Helper);
            // Setting GroupHead on a helper is expected to make it a Group instead of a Helper.
            group.GroupHead = true;
            // The container and, further down, the bone are created with a second class id through
            // CreateNode, and that id decides their type.
            SceneNode container = Scene.Current.CreateNode("Street", Ids.Helper, Ids.Container, null);

            Assert.Equal(RegisteredObjectType.Geometry.UnderlyingValue, TypeOf(Node("Box001")));
            Assert.Equal(RegisteredObjectType.Shape.UnderlyingValue, TypeOf(Node("Line001", Ids.Shape)));
            Assert.Equal(RegisteredObjectType.Light.UnderlyingValue, TypeOf(spot));
            Assert.Equal(RegisteredObjectType.LightTarget.UnderlyingValue, TypeOf(spotTarget));
            Assert.Equal(RegisteredObjectType.CameraTarget.UnderlyingValue, TypeOf(cameraTarget));
            Assert.Equal(RegisteredObjectType.Group.UnderlyingValue, TypeOf(group));
            Assert.Equal(RegisteredObjectType.Container.UnderlyingValue, TypeOf(container));
            Assert.Equal(RegisteredObjectType.Bone.UnderlyingValue, TypeOf(Scene.Current.CreateNode("Bone001", Ids.Helper, Ids.Bone, null)));
            Assert.Equal(RegisteredObjectType.SpaceWarp.UnderlyingValue, TypeOf(Node("Wind001", Ids.WsmObject)));
            Assert.Equal(RegisteredObjectType.RootNode.UnderlyingValue, TypeOf(Scene.Current.Root));
            // Nothing classifies class id 0x99 here, so the node falls through to Unknown.
            Assert.Equal(RegisteredObjectType.Unknown.UnderlyingValue, TypeOf(Node("Odd", 0x99)));
            Assert.Equal("Container", TypeOf(container).ObjectTypeName);

            var type = (ObjectTypeProperty)Column("Type");
            // Find maps the scene node to its item in the explorer's data facade, which is what
            // GetIcon takes.
            Assert.Equal("ContainerIcon", type.GetIcon(Find(Explorer().DataFacade, container)).Name);
        }

        /// <summary>
        /// Returns Bone only for a node whose record name is "Special", and null for any other
        /// node.
        /// </summary>
        private class FixedTypeHandler : ObjectTypeHandler
        {
            public override unsafe ObjectType DetermineObjectType(INode* node)
            {
                return "Special" == node->Record.Name ? RegisteredObjectType.Bone.UnderlyingValue : null;
            }

            /// <summary>
            /// Only this same instance counts as the same handler.
            /// </summary>
            protected override bool IsSameHandler(object other)
            {
                return ReferenceEquals(this, other);
            }
        }

        [Fact]
        public unsafe void TypeRegistration()
        {
            Reset();
            SceneNode odd = Node("Odd", 0x99), special = Node("Special");
            // Wraps the same class id as the odd node, which is Unknown by default.
            var info = new ObjectClassIdInfo(0x99u);
            var handler = new FixedTypeHandler();
            try
            {
                Assert.False(ObjectTypeProperty.IsObjectTypeRegistered(info));
                Assert.True(ObjectTypeProperty.RegisterObjectType(info, RegisteredObjectType.Helper.UnderlyingValue));
                // A second registration of an id already registered returns false, and the first
                // mapping (Helper) stays in force, as the next assertion shows.
                Assert.False(ObjectTypeProperty.RegisterObjectType(info, RegisteredObjectType.Shape.UnderlyingValue));
                Assert.Equal(RegisteredObjectType.Helper.UnderlyingValue, TypeOf(odd));

                Assert.True(ObjectTypeProperty.RegisterObjectTypeHandler(handler));
                Assert.Equal(RegisteredObjectType.Bone.UnderlyingValue, TypeOf(special));
                // A null handler is rejected rather than registered.
                Assert.False(ObjectTypeProperty.RegisterObjectTypeHandler(null));
            }
            finally
            {
                // Runs even if an assertion fails, so neither the class id nor the handler stays
                // in the registry; the checks after this show both nodes go back to Unknown and
                // Geometry.
                ObjectTypeProperty.UnregisterObjectType(info);
                ObjectTypeProperty.UnregisterObjectTypeHandler(handler);
            }
            Assert.Equal(RegisteredObjectType.Unknown.UnderlyingValue, TypeOf(odd));
            Assert.Equal(RegisteredObjectType.Geometry.UnderlyingValue, TypeOf(special));
            // Built-in types such as HelperTarget stay in the registered collection after the
            // custom entries are removed.
            Assert.Contains(RegisteredObjectType.HelperTarget.UnderlyingValue, ObjectTypeProperty.GetRegisteredObjectTypeCollection());
        }

        [Fact]
        public void FilterModel()
        {
            Reset();
            SceneNode box = Node("Box001"), spot = Node("Spot001", Ids.Light), target = Node("Spot001.Target"), point = Node("Point001", Ids.Helper);
            target.TargetOf = spot;
            // The frozen box and hidden helper give the Frozen and Hidden filters exactly one
            // match each.
            box.SetFlag(ManagedServices.DisplayFlags.Frozen, true);
            point.SetFlag(ManagedServices.DisplayFlags.Hidden, true);
            var facade = Explorer().DataFacade;
            var model = new SceneExplorerFilterModel();
            // Tests the four nodes against a filter through their facade items and returns
            // matching names in the fixed order box, spot, target, point, which is why the
            // expected arrays follow that order.
            System.Func<IFilterItem, string[]> matches = filter =>
                new[] { box, spot, target, point }.Where(n => filter.IsMatch(Find(facade, n))).Select(n => n.Name).ToArray();

            Assert.Equal(new[] { "Box001" }, matches(model.Geometry));
            // The Light filter also matches the light's target node.
            Assert.Equal(new[] { "Spot001", "Spot001.Target" }, matches(model.Light));
            Assert.Equal(new[] { "Point001" }, matches(model.Helper));
            Assert.Equal(new[] { "Box001" }, matches(model.Frozen));
            Assert.Equal(new[] { "Point001" }, matches(model.Hidden));

            // The model matches a node when any enabled filter does.
            Assert.Empty(matches(model));
            model.Geometry.Enabled = model.Hidden.Enabled = true;
            Assert.Equal(new[] { "Box001", "Point001" }, matches(model));

            Scene.Current.NamedSelectionSets["Set A"] = new System.Collections.Generic.List<SceneNode> { spot };
            model.NamedSelectionSet = new NamedSelectionSetFilterItem { Name = "Set A", Enabled = true };
            // The set holds only the spot, so its target is still excluded at this point.
            Assert.Equal(new[] { "Box001", "Spot001", "Point001" }, matches(model));

            var condition = new ConditionFilterItem { Property = Column("Name"), Comparison = new EqualityComparison(), ReferenceValue = "Spot001.Target", Enabled = true };
            model.ConditionFilterModel.AddFilter(condition);
            model.ConditionFilterModel.Enabled = true;
            // The name condition adds Spot001.Target, so all four nodes now match.
            Assert.Equal(4, matches(model).Length);
        }

        [Fact]
        public void FilterConfiguration()
        {
            var model = new SceneExplorerFilterModel();
            model.Light.Enabled = model.Frozen.Enabled = true;
            // The named set filter stays disabled, but its name is still expected to survive the
            // round trip.
            model.NamedSelectionSet = new NamedSelectionSetFilterItem { Name = "Set A" };
            // A nested model in And mode checks that nesting, mode and reference values are
            // carried through the configuration.
            var nested = new ExplorerFramework.FilterModel { Enabled = true, FilterMode = FilterMode.And };
            nested.AddFilter(new ConditionFilterItem { Property = Column("Faces"), Comparison = new GreaterThanComparison(), ReferenceValue = 10u, Enabled = true });
            model.ConditionFilterModel.AddFilter(new ConditionFilterItem { Property = Column("Name"), Comparison = new EqualityComparison(), ReferenceValue = "Box" });
            model.ConditionFilterModel.AddFilter(new ConditionFilterItem { Property = new HiddenProperty(), Comparison = new EqualityComparison(), ReferenceValue = true });
            model.ConditionFilterModel.AddFilter(nested);
            model.ConditionFilterModel.Enabled = true;

            SceneExplorerFilterModelConfiguration configuration = model.CreateConfiguration();
            var copy = new SceneExplorerFilterModel();
            copy.ApplyConfiguration(configuration);
            // The assertions below are run after applying null, and they still see the first
            // configuration's values.
            copy.ApplyConfiguration(null);

            Assert.True(copy.Light.Enabled && copy.Frozen.Enabled);
            Assert.False(copy.Geometry.Enabled || copy.Hidden.Enabled);
            Assert.Equal("Set A", copy.NamedSelectionSet.Name);
            Assert.True(copy.ConditionFilterModel.Enabled);
            // "Hidden" resolves to the registry's column; the nested model keeps its mode and condition.
            Assert.Equal(3, copy.ConditionFilterModel.FilterList.Count);
            // The nested model was added third, so it sits at index 2.
            var copiedNested = (ExplorerFramework.FilterModel)copy.ConditionFilterModel.FilterList[2];
            Assert.Equal(FilterMode.And, copiedNested.FilterMode);
            Assert.Equal(10u, ((ConditionFilterItem)copiedNested.FilterList[0]).ReferenceValue);

            // A condition that names a column the registry doesn't have is dropped on apply, so
            // the count stays at 3.
            configuration.ConditionFilterModel.Conditions.Add(new ConditionFilterItemConfiguration { Property = "No Such Column" });
            copy.ApplyConfiguration(configuration);
            Assert.Equal(3, copy.ConditionFilterModel.FilterList.Count);

            // A model without conditions saves none and comes back disabled.
            var empty = new SceneExplorerFilterModel();
            copy.ApplyConfiguration(empty.CreateConfiguration());
            Assert.Empty(copy.ConditionFilterModel.FilterList);
            Assert.False(copy.ConditionFilterModel.Enabled);
        }

        [Fact]
        public void Comparisons()
        {
            var registry = SceneExplorerComparisonRegistry.SceneExplorerRegistry;
            // Object types and shadow types offer only equality and inequality, and floats add
            // ordering; the sequences are compared in order.
            foreach (var type in new[] { typeof(ObjectType), typeof(ManagedShadowType) })
                Assert.Equal(new[] { "=", "!=" }, registry.GetComparisons(type).Select(c => c.Name));
            Assert.Equal(new[] { "=", "!=", "<", ">" }, registry.GetComparisons(typeof(float)).Select(c => c.Name));
        }

        [Fact]
        public void ExplorerConfigurations()
        {
            // A random folder under the temp path keeps the saved file apart from other runs, and
            // the finally block deletes it.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // UiWritePath points the configuration save at the temporary folder.
            Reset().UiWritePath = folder;
            var configuration = new SceneExplorerConfiguration { Name = "Lights/Day" };
            try
            {
                // Mono has no WPF, so the save stops at writing the XAML, after the file name is chosen.
                Exception error = Record.Exception(() => ConfigurationManager.Instance.SaveConfigurationForAutoLoad(configuration));
                Assert.True(null == error || error is FileNotFoundException);
                // The file name is the configuration name with its slash removed, plus
                // ".explorer": "Lights/Day" becomes "LightsDay.explorer".
                Assert.Equal("LightsDay.explorer", configuration.File);
            }
            finally
            {
                // The recursive delete also removes whatever the save managed to write.
                Directory.Delete(folder, true);
            }
        }
    }
}
