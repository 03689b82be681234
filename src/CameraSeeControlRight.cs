/// <summary>
/// The right eye's camera: the same rule, with the left screen's layer as otherEyeLayer.
/// </summary>
public class CameraSeeControlRight : CameraSeeControlLeft {
}
