/*
 * Finds a CameraView in the scene, or instantiates one, and binds a CameraVO to it. Angle, field
 * of view and height properties are pushed onto the transform and camera. Each frame, unless input
 * is stopped, mouse input updates those properties: the right button rotates, the middle button
 * raises or lowers, and the wheel zooms. Observe must run first because the per-frame methods read
 * the fields it sets. The per-frame order matters: rotation and height use the mouse delta from
 * the previous frame, so recording the mouse position comes last.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class InstantiateCameraAndOnCameraVOChangedUpdateViewObserver
{
	/// <summary>
	/// Set by Observe and shared with the per-frame input methods below.
	/// </summary>
	CameraView view;
	Vector3 lastMousePosition;
	CameraVO vo;

	public CameraView Observe(CameraVO cameraVO)
	{
		CameraView cameraView;
		cameraView = UnityEngine.Object.FindObjectOfType<CameraView>();
		if (cameraView == null)
		{
			cameraView = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<CameraView>(MyPrefabType.CameraView);
		}
		view = cameraView;
		vo = cameraVO;
		vo.camera = cameraView.GetComponentInChildren<Camera>();
		Transform transform = view.transform;
		// UniRx reactive properties emit their current value on subscription, so the values copied
		// here are applied to the view as soon as the subscriptions below are made.
		vo.CopyParams(cameraView, vo.camera);

		vo.yAngle.Subscribe(delegate (float y)
		{
			// Out-of-range yaw is wrapped and written back, which re-enters this handler with the
			// wrapped value: -10 becomes 350, and 370 becomes 10, before the transform is updated.
			if (y < 0)
			{
				vo.yAngle.Value = y + 360.0f;
			}
			else if (360.0f < y)
			{
				vo.yAngle.Value = y - 360.0f;
			}
			else
			{
				Vector3 euler = transform.eulerAngles;
				euler.y = y;
				transform.eulerAngles = euler;
			}
		}).AddTo(view);
		vo.xAngle.Subscribe(delegate (float x)
		{
			Vector3 euler = transform.eulerAngles;
			euler.x = x;
			transform.eulerAngles = euler;
		}).AddTo(view);
		vo.fov.Subscribe(delegate (float _)
		{
			ZoomCamera();
		}).AddTo(view);
		// Height changes only the Y coordinate and leaves X and Z where they are.
		vo.height.Subscribe(delegate (float h)
		{
			Vector3 pos = cameraView.transform.position;
			pos.y = h;
			cameraView.transform.position = pos;
		}).AddTo(view);

		Observable
		  .EveryUpdate()
		  .Where(_ => !vo.isStopInput)
		  .Subscribe(_ =>
		  {
			  RotateCamera();
			  SetCameraHeight();
			  SetFoV();
			  // Must run after the other steps, which measure mouse movement against the previous
			  // frame's position.
			  SetLastMousePosition();
		  })
		  .AddTo(view);
		return cameraView;
	}

	void SetFoV()
	{
		float deltaScrollWheel = Input.GetAxis("Mouse ScrollWheel");
		if (deltaScrollWheel != 0)
		{
			// A wheel delta of 0.1 lowers the field of view by 1, which zooms in; the result is
			// clamped between the VO's minimum and maximum.
			vo.fov.Value = Mathf.Max(Mathf.Min(vo.fov.Value - deltaScrollWheel * 10.0f, vo.GetMaxFoV()), vo.GetMinFoV());
		}
	}

	void SetCameraHeight()
	{
		if (Input.GetMouseButton(2))
		{
			// Dragging up by 50 pixels lowers the height by 1; the next line clamps it to the VO's
			// range.
			vo.height.Value = vo.height.Value - (Input.mousePosition - lastMousePosition).y / 50;
			vo.height.Value = Mathf.Max(Mathf.Min(vo.height.Value, vo.GetMaxHeight()), vo.GetMinHeight());
		}
	}

	void ZoomCamera()
	{
		vo.camera.fieldOfView = vo.fov.Value;
	}

	void SetLastMousePosition()
	{
		lastMousePosition = Input.mousePosition;
	}

	void RotateCamera()
	{
		if (Input.GetMouseButton(1))
		{
			Vector3 mouseDelta = Input.mousePosition - lastMousePosition;
			// Yaw is left unclamped because the yAngle handler wraps it; pitch is clamped on the
			// next lines.
			vo.yAngle.Value = vo.yAngle.Value + mouseDelta.x * vo.rotateSpeed;
			float nextAngle = vo.xAngle.Value - mouseDelta.y * vo.rotateSpeed;
			vo.xAngle.Value = Mathf.Min(Mathf.Max(nextAngle, vo.GetMinXAngle()), vo.GetMaxXAngle());
		}
	}
}
