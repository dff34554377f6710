/*
 * Process-wide holder for a single set of explorer clip data. Setting new data first disposes the
 * old data when it is disposable.
 */
using System;

namespace SceneExplorer
{
    internal class ExplorerNodesClipboard
    {
        public static void SetData(ExplorerNodesClipData data)
        {
            if (null != sData)
            {
                IDisposable disposable = sData as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }

                sData = null;
            }

            // Null is accepted and leaves the clipboard empty.
            sData = data;
        }

        public static ExplorerNodesClipData GetData()
        {
            return sData;
        }

        private ExplorerNodesClipboard()
        {
        }

        private static ExplorerNodesClipData sData = null;
    }
}
