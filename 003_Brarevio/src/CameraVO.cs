/*
 * Holds the camera's reactive pitch, yaw, field of view and height, along with the movement limits
 * for the current mode. CopyParams seeds the four properties from a CameraView transform and a
 * Camera. Each Get*() method picks a Level or VoxelEdit limit from cameraType, so cameraType must
 * be set before any limit is read.
 */
using UniRx;
using UnityEngine;

public class CameraVO : IVO
{
    public ReactiveProperty<float> yAngle = new ReactiveProperty<float>();
    public ReactiveProperty<float> xAngle = new ReactiveProperty<float>();
    public ReactiveProperty<float> fov = new ReactiveProperty<float>();
    public ReactiveProperty<float> height = new ReactiveProperty<float>();
    public Camera camera = default;
    /// <summary>
    /// Level mode keeps the pitch between 2.5 and 87.5 degrees; the VoxelEdit (_VE) limits
    /// allow -87.5 to 87.5, a field of view of 3 to 60 and a height of -10 to 30.
    /// </summary>
    static readonly float MIN_X_ANGLE = 2.5f;
    static readonly float MIN_X_ANGLE_VE = -87.5f;
    static readonly float MAX_X_ANGLE = 87.5f;
    static readonly float MAX_X_ANGLE_VE = 87.5f;
    /// <summary>
    /// In Level mode the field of view stays between 5 and 45 and the height between 0 and 10.
    /// </summary>
    static readonly float MAX_FOV = 45f;
    static readonly float MAX_FOV_VE = 60f;
    static readonly float MIN_FOV = 5f;
    static readonly float MIN_FOV_VE = 3f;
    static readonly float MAX_HEIGHT = 10f;
    static readonly float MAX_HEIGHT_VE = 30f;
    static readonly float MIN_HEIGHT = 0f;
    static readonly float MIN_HEIGHT_VE = -10f;
    public float rotateSpeed = 0.5f;
    public CameraMoveType cameraType = default;
    public bool isStopInput = false;

    /// <summary>
    /// Unity returns eulerAngles in the 0..360 range, so a pitch of -10 reads back here as 350.
    /// Height is the view's world-space y, not a local offset.
    /// </summary>
    public void CopyParams(CameraView cameraView, Camera camera)
    {
        xAngle.Value = cameraView.transform.eulerAngles.x;
        yAngle.Value = cameraView.transform.eulerAngles.y;
        // The field of view comes from the Camera argument, which shadows the camera field.
        fov.Value = camera.fieldOfView;
        height.Value = cameraView.transform.position.y;
    }

    public float GetMaxHeight()
    {
        // Any move type other than Level falls to the default branch and gets the wider
        // VoxelEdit limits; the same holds for every getter below.
        switch (cameraType)
        {
            default:
                return MAX_HEIGHT_VE;
            case CameraMoveType.Level:
                return MAX_HEIGHT;
            case CameraMoveType.VoxelEdit:
                return MAX_HEIGHT_VE;
        }
    }

    public float GetMinHeight()
    {
        switch (cameraType)
        {
            default:
                return MIN_HEIGHT_VE;
            case CameraMoveType.Level:
                return MIN_HEIGHT;
            case CameraMoveType.VoxelEdit:
                return MIN_HEIGHT_VE;
        }
    }

    public float GetMaxXAngle()
    {
        switch (cameraType)
        {
            default:
                return MAX_X_ANGLE_VE;
            case CameraMoveType.Level:
                return MAX_X_ANGLE;
            case CameraMoveType.VoxelEdit:
                return MAX_X_ANGLE_VE;
        }
    }

    /// <summary>
    /// Positive pitch tilts a Unity camera down, so Level mode's 2.5 keeps it always looking
    /// slightly down, while VoxelEdit's -87.5 lets it look up from below.
    /// </summary>
    public float GetMinXAngle()
    {
        switch (cameraType)
        {
            default:
                return MIN_X_ANGLE_VE;
            case CameraMoveType.Level:
                return MIN_X_ANGLE;
            case CameraMoveType.VoxelEdit:
                return MIN_X_ANGLE_VE;
        }
    }

    public float GetMaxFoV()
    {
        switch (cameraType)
        {
            default:
                return MAX_FOV_VE;
            case CameraMoveType.Level:
                return MAX_FOV;
            case CameraMoveType.VoxelEdit:
                return MAX_FOV_VE;
        }
    }

    public float GetMinFoV()
    {
        switch (cameraType)
        {
            default:
                return MIN_FOV_VE;
            case CameraMoveType.Level:
                return MIN_FOV;
            case CameraMoveType.VoxelEdit:
                return MIN_FOV_VE;
        }
    }

}
