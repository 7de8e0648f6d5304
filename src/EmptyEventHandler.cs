/// <summary>
/// A callback with no arguments or result; CustomResourcesManager raises NewSceneEvent through it.
/// </summary>
public delegate void EmptyEventHandler();
