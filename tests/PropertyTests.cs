/*
 * Checks the node property registry's columns by reading and writing them on fresh nodes through
 * Get and Set, which look a column up by display name and apply it to the node's entry in a new
 * explorer facade. The tests cover value round trips, and refused writes such as an empty name, a
 * read-only column or a node of the wrong kind. They also cover the side effects a write leaves:
 * undo labels, redraw counts and display flag bits. The light, container and Revit columns read
 * null on nodes that lack that data.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using ManagedServices;
using Xunit;
using static SceneExplorer.Tests.TestScene;

namespace SceneExplorer.Tests
{
    /// <summary>The registry's columns over the stand-in scene.</summary>
    public class PropertyTests
    {
        [Fact]
        public void Name()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box001");
            Assert.Equal("Box001", Get("Name", box));
            Set("Name", box, "Crate");
            Assert.Equal("Crate", box.Name);
            // A successful edit adds one labelled entry; the empty name set next is refused, and
            // Name stays Crate.
            Assert.Equal(new[] { "Edit Name" }, scene.UndoEntries);
            Set("Name", box, "");
            Assert.Equal("Crate", box.Name);
        }

        [Fact]
        public void Color()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box001");
            Set("Color", box, System.Drawing.Color.Red);
            Assert.Equal(System.Drawing.Color.Red, box.WireColor);
            Assert.Equal(System.Drawing.Color.Red, Get("Color", box));
            Assert.Equal(new[] { "Edit Color" }, scene.UndoEntries);
            // A single colour edit causes exactly one redraw.
            Assert.Equal(1, scene.RedrawCount);
        }

        [Fact]
        public void Faces()
        {
            Reset();
            SceneNode box = Node("Box001");
            box.FaceCount = 12;
            // Faces reads as a uint; a helper node reports 0 rather than null, and the column
            // ignores writes, so FaceCount keeps 12.
            Assert.Equal(12u, Get("Faces", box));
            Assert.Equal(0u, Get("Faces", Node("Point001", Ids.Helper)));
            Set("Faces", box, 99u);
            Assert.Equal(12, box.FaceCount);
        }

        [Fact]
        public void DisplayFlags()
        {
            Reset();
            // Each tuple holds a column name, its flag bit, and whether the column shows the
            // inverse of that bit: Edges Only and Show Frozen in Gray read true while their bit is
            // clear.
            var columns = new[]
            {
                Tuple.Create("Hidden", ManagedServices.DisplayFlags.Hidden, false),
                Tuple.Create("Frozen", ManagedServices.DisplayFlags.Frozen, false),
                Tuple.Create("See Through", ManagedServices.DisplayFlags.SeeThrough, false),
                Tuple.Create("Box Mode", ManagedServices.DisplayFlags.BoxMode, false),
                Tuple.Create("Backface Cull", ManagedServices.DisplayFlags.BackfaceCull, false),
                Tuple.Create("Edges Only", ManagedServices.DisplayFlags.AllEdges, true),
                Tuple.Create("Vertex Ticks", ManagedServices.DisplayFlags.VertexTicks, false),
                Tuple.Create("Trajectory", ManagedServices.DisplayFlags.Trajectory, false),
                Tuple.Create("Ignore Extents", ManagedServices.DisplayFlags.IgnoreExtents, false),
                Tuple.Create("Show Frozen in Gray", ManagedServices.DisplayFlags.FrozenWithMaterial, true),
                Tuple.Create("Vertex Channel Display", ManagedServices.DisplayFlags.VertexColors, false),
            };
            // Each column gets a fresh node with no flags set; writing the non-default value must
            // set this column's bit and no other, checked against every tuple.
            foreach (var column in columns)
            {
                SceneNode node = Node(column.Item1);
                bool inverted = column.Item3;
                Assert.Equal(inverted, Get(column.Item1, node));
                Set(column.Item1, node, !inverted);
                Assert.True(node.GetFlag(column.Item2), column.Item1);
                Assert.Equal(!inverted, Get(column.Item1, node));
                foreach (var other in columns)
                    Assert.Equal(other == column, node.GetFlag(other.Item2));
            }
        }

        [Fact]
        public void Shading()
        {
            Reset();
            SceneNode box = Node("Box001");
            // Illuminate and Locked set their own bits, while Shadowing, a separate column, stays
            // clear.
            Set("Illuminate in Lightmap", box, true);
            Set("Locked", box, true);
            Assert.True(box.GetFlag(ManagedServices.DisplayFlags.Illuminate));
            Assert.True(box.GetFlag(ManagedServices.DisplayFlags.Locked));
            Assert.False(box.GetFlag(ManagedServices.DisplayFlags.Shadowing));
            Assert.Equal(false, Get("Shadowing in Lightmap", box));
            Assert.Equal(true, Get("Locked", box));
        }

        [Fact]
        public void ImportedAttributes()
        {
            Reset();
            SceneNode wall = Node("Wall");
            wall.UserProperties["Category"] = "Walls";
            wall.UserProperties["Family"] = "Basic Wall";
            // The Revit columns read the Category and Family user properties; a missing key gives
            // null, both for Type on Wall and for any key on a node without user properties.
            Assert.Equal("Walls", Get("Revit Category", wall));
            Assert.Equal("Basic Wall", Get("Revit Family", wall));
            Assert.Null(Get("Revit Type", wall));
            Assert.Null(Get("Revit Category", Node("Box001")));
            Assert.True(Column("Revit Category").IsReadOnly);
        }

        [Fact]
        public void LightColumns()
        {
            Reset();
            SceneNode spot = Node("Spot001", Ids.Light);
            spot.Light = new LightData();
            SceneNode box = Node("Box001");
            // Each light column writes its own LightData field, and the values differ from one
            // another, so a column mapped to the wrong field would fail an assertion.
            Set("Light Color", spot, System.Drawing.Color.Blue);
            Set("Light Intensity", spot, 2.5f);
            Set("Shadow Map Size", spot, 1024);
            Set("Light On", spot, false);
            Set("Shadow On", spot, true);
            Set("Shadow Type", spot, ManagedShadowType.AreaShadows);
            Set("Light Map Bias", spot, 0.5f);
            Set("Shadow Sample Range", spot, 8f);
            Assert.Equal(System.Drawing.Color.Blue, spot.Light.Color);
            Assert.Equal(2.5f, spot.Light.Multiplier);
            Assert.Equal(1024, spot.Light.MapSize);
            Assert.False(spot.Light.On);
            Assert.True(spot.Light.ShadowOn);
            Assert.Equal(ManagedShadowType.AreaShadows, Get("Shadow Type", spot));
            Assert.Equal(0.5f, Get("Light Map Bias", spot));
            Assert.Equal(8f, spot.Light.SampleRange);
            foreach (string column in new[] { "Light Color", "Light Intensity", "Shadow Map Size", "Light On", "Shadow On", "Shadow Type", "Light Map Bias", "Shadow Sample Range" })
                Assert.Null(Get(column, box));
            // Writing a light column on a non-light node creates no LightData.
            Set("Light Intensity", box, 3f);
            Assert.Null(box.Light);
        }

        [Fact]
        public void HasMaterial()
        {
            Reset();
            SceneNode box = Node("Box001");
            // Has Material is derived from Material: it reads false while Material is null and
            // true once a name is assigned.
            Assert.Equal(false, Get("Has Material", box));
            box.Material = "Brick";
            Assert.Equal(true, Get("Has Material", box));
        }

        [Fact]
        public void ContainerColumns()
        {
            Reset();
            SceneNode street = Node("Street", Ids.Helper);
            street.Container = new ContainerData { Inherited = "a.maxc", LocalDefinition = "b.maxc", SourceDefinition = "c.maxc" };
            Assert.Equal("a.maxc", Get("Container Inherited", street));
            Assert.Equal("b.maxc", Get("Container Local Definition", street));
            Assert.Equal("c.maxc", Get("Container Source Definition", street));
            // With no rule assigned, Source Rules reads as the text Only Edit in Place.
            Assert.Equal("Only Edit in Place", Get("Container Source Rules", street));
            Set("Container Loaded", street, false);
            Set("Container Open", street, false);
            Set("Container Override", street, true);
            Assert.False(street.Container.Loaded);
            Assert.False(street.Container.Open);
            Assert.Equal(true, Get("Container Override", street));
            // Inherited cannot be written through the column, so writing x.maxc leaves a.maxc in
            // place.
            Set("Container Inherited", street, "x.maxc");
            Assert.Equal("a.maxc", street.Container.Inherited);
            SceneNode box = Node("Box001");
            // A node without ContainerData reads null in all seven container columns.
            foreach (string column in new[] { "Container Inherited", "Container Loaded", "Container Local Definition", "Container Open", "Container Override", "Container Source Definition", "Container Source Rules" })
                Assert.Null(Get(column, box));
        }

        [Fact]
        public void FrozenAndHiddenFilterProperties()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box001");
            var facade = Explorer().DataFacade;
            box.SetFlag(ManagedServices.DisplayFlags.Frozen, true);
            // FrozenProperty and HiddenProperty are used directly against the facade entry rather
            // than looked up in the registry; Frozen is also offered on layers.
            Assert.Equal(true, new FrozenProperty().GetValue(Find(facade, box)));
            Assert.Equal(false, new HiddenProperty().GetValue(Find(facade, box)));
            new HiddenProperty().SetValue(Find(facade, box), true);
            Assert.True(box.GetFlag(ManagedServices.DisplayFlags.Hidden));
            Assert.True(new FrozenProperty().IsAvailableOnILayer());
        }

        [Fact]
        public void DecoratorsAndSettings()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box001");
            var node = Find(Explorer().DataFacade, box);

            // Undoable inside hold/accept: one labelled entry that undo reverts.
            Column("Color").SetValue(node, System.Drawing.Color.Red);
            Assert.Equal(new[] { "Edit Color" }, scene.UndoEntries);
            scene.Undo();
            // Undo restores Gray, the wire colour a new node starts with.
            Assert.Equal(System.Drawing.Color.Gray, box.WireColor);

            // The settings constructor: redraws, and records the old value in the host's hold.
            scene.RedrawCount = 0;
            // RedrawCount is reset first, so the 1 below counts only the freeze write; the test
            // opens and accepts the hold itself, and the following undo returns Frozen to false.
            scene.BeginHold();
            new FrozenProperty().SetValue(node, true);
            scene.AcceptHold("freeze");
            Assert.Equal(1, scene.RedrawCount);
            scene.Undo();
            Assert.False(box.GetFlag(ManagedServices.DisplayFlags.Frozen));

            // A read-only property refuses a set, and a set outside a hold records nothing.
            Column("Has Material").SetValue(node, true);
            Assert.Null(box.Material);
            // An empty list also shows that the two earlier entries were removed by their undos.
            Assert.Empty(scene.UndoEntries);
        }
    }
}
