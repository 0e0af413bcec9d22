/*
 * Serializable settings naming an object, which transform property and axis it concerns, and an
 * inspector-limited multiplier.
 */
using UnityEngine;

[System.Serializable]
public class ObjectCustom
{
    public GameObject MainObject;
    public TransformProperty transformPropery;
    public Direction direction;
    [Range(-10 ,10)]
    public float Multiply;

}

public enum TransformProperty
{
    position,
    rotation,
    scale
}
public enum Direction
{
    X,
    Y,
    Z

}
