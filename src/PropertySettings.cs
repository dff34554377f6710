/*
 * Bit flags for property descriptors; each is a distinct power of two, so they combine with |,
 * e.g. Redraw | Undoable gives 3.
 */
using System.Diagnostics.CodeAnalysis;

namespace SceneExplorer
{
    public class PropertySettings
    {
        public static int None = 0;
        public static int Redraw = 1;
        public static int Undoable = 2;
        public static int HoldAccept = 4;

        public static int ApplicableToSceneXRefNodes = 8;

        public static int ApplicableToRootNodes = 16;

        public static int NotApplicableToLayersContainingSceneXRefNodes = 32;
    }
}
