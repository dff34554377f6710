/*
 * Runs the Example program's Main through reflection on a temporary file of actions, captures the
 * console output, and checks the error messages, the command result and the indented tree printout
 * it produces.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace SceneExplorer.Tests
{
    /// <summary>The example plays the host on a file of actions.</summary>
    public class ExampleTests
    {
        [Fact]
        public void Example()
        {
            TestScene.Reset();
            string actions = Path.GetTempFileName();
            // Valid lines are mixed with faulty ones (an unknown node kind, a set with too few
            // words, an unknown command), and each must print an error while Main still returns 0.
            File.WriteAllLines(actions, new[]
            {
                "layer Buildings", "node Box geometry faces=12 layer=Buildings", "node Spot light", "node Nowhere lamp", "set Name",
                "select Box", "command CreateGroupCommand", "command NoSuchCommand", "set Light_Intensity Spot 2.5", "filter Light", "show",
            });
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is redirected for the run only; finally restores it and deletes the
            // actions file even when Main throws or the assertion fails.
            Console.SetOut(output);
            try
            {
                MethodInfo main = Assembly.Load("Example").GetType("Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                Assert.Equal(0, main.Invoke(null, new object[] { new[] { actions } }));
            }
            finally
            {
                Console.SetOut(console);
                File.Delete(actions);
            }
            string text = output.ToString();
            Assert.Contains("error: unknown node kind", text);
            Assert.Contains("error: a word is missing", text);
            Assert.Contains("ran Create Group, undo entry 'Create Group'", text);
            Assert.Contains("error: unknown command NoSuchCommand", text);
            Assert.Contains("Light Intensity of Spot is now 2.5", text);
            // Indentation follows depth in the printed tree: Group at four spaces, and Box, now
            // its child after the group command, at six.
            Assert.Contains("    Group  Type=Group", text);
            Assert.Contains("      Box  Type=Geometry", text);
            Assert.Contains("Type=Light", text);
            Assert.Contains("[filter: match]", text);
        }
    }
}
