/*
 * Keeps an orthographic camera on the centre of all targets and scales its size to their
 * horizontal spread. Each LateUpdate moves the camera with SmoothDamp toward the bounds centre
 * plus offset, then zooms. While ZoomController.instance.onAlert is set, the camera instead
 * shrinks steadily to a fixed close-up size.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraController : MonoBehaviour
{
    public List<Transform> targets;
    public Vector3 offset;
    public float smoothTime;

    private Vector3 velocity;
    private Camera cam;

    private float maxZoom = 6f;
    private float minZoom = 8f;

    private float zoomLimit = 8f;

    private float maxPlayerDistance = 21;

    private float sizeOnAlert = 2.5f;
    private float scaledSizeOfAlert = 2f;

    private void Start()
    {
        cam = GetComponent<Camera>();
        // Adds the object tagged playerObjective to the targets set in the inspector.
        targets.Add(GameObject.FindGameObjectWithTag("playerObjective").GetComponent<Transform>());
    }

    /// <summary>
    /// LateUpdate runs after every Update, so targets have already moved this frame.
    /// </summary>
    private void LateUpdate()
    {
        if (targets.Count == 0)
        {
            return;
        }
        MoveCamera();
        Zoom();
    }

    void Zoom()
    {
        if (!ZoomController.instance.onAlert)
        {
            // Lerp clamps t to 0..1: a spread of 0 gives size 6, 4 gives 7, and 8 or more gives 8,
            // so the camera zooms in as targets come closer.
            float newZoom = Mathf.Lerp(maxZoom, minZoom, GetDistance() / zoomLimit);
            // Moves the size a deltaTime fraction of the way toward newZoom each frame instead of
            // snapping to it.
            cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, newZoom, Time.deltaTime);
        }
        else
        {
            // During an alert the size drops by 2 units per second until it is clamped at 2.5.
            cam.orthographicSize -= Time.deltaTime * scaledSizeOfAlert;
            if(cam.orthographicSize <= sizeOnAlert)
            {
                cam.orthographicSize = sizeOnAlert;
            }
        }
    }

    void MoveCamera()
    {
        Vector3 middlePoint = GetMiddlePoint();
        Vector3 nextPos = middlePoint + offset;
        transform.position = Vector3.SmoothDamp(transform.position, nextPos, ref velocity, smoothTime);
    }

    public Vector3 GetMiddlePoint()
    {
        if (targets.Count == 1)
        {
            return targets[0].position;
        }
        // The bounds start with zero size at the first target and Encapsulate grows them to cover
        // every target.
        var bounds = new Bounds(targets[0].position, Vector3.zero);
        for (int i = 0; i < targets.Count; i++)
        {
            bounds.Encapsulate(targets[i].position);
        }

        return bounds.center;
    }

    float GetDistance()
    {
        var bounds = new Bounds(targets[0].position, Vector3.zero);
        for (int i = 0; i < targets.Count; i++)
        {
            bounds.Encapsulate(targets[i].position);
        }
        // Only the x extent counts, so vertical spread never changes the zoom.
        return bounds.size.x;
    }
}
