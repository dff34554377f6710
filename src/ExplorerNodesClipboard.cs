using System;

namespace SceneExplorer
{
    internal class ExplorerNodesClipboard
    {
        public static void SetData(ExplorerNodesClipData data)
        {
            if (null != kData)
            {
                IDisposable disposable = kData as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }

                kData = null;
            }

            kData = data;
        }

        public static ExplorerNodesClipData GetData()
        {
            return kData;
        }

        private ExplorerNodesClipboard()
        {
        }

        private static ExplorerNodesClipData kData = null;
    }
}
