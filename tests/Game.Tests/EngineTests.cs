/*
 * Checks that the Rotate component turns its object as frames pass: 0.25 rotations in one second
 * is 90° about y.
 */
using UnityEngine;
using Xunit;

public class EngineTests : GameTest
{
    [Fact]
    public void RotateTurnsItsTransformAsFramesPass()
    {
        Rotate rotate = new GameObject("Wheel").AddComponent<Rotate>();
        rotate.rotationsPerSecond = 0.25f;

        PlayerLoop.Step(1f);

        Assert.InRange(rotate.transform.eulerAngles.y, 89.9f, 90.1f);
    }
}
