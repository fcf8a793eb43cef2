using UnityEngine;

/// <summary>
/// An object on the map that YPositionSort orders by its y position and gives a depth.
/// </summary>
public interface IMapDepth
{
    Transform getTransform();

    DepthData setDepth(DepthData data);
}
