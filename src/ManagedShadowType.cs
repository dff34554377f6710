namespace SceneExplorer
{
    /// <summary>
    /// The shadow generator of a light, as the host numbers it.
    /// </summary>
    public enum ManagedShadowType
    {
        ShadowMap = 0,
        RayTracedShadows = 1,
        AdvancedRayTraced = 2,
        AreaShadows = 3
    }
}
