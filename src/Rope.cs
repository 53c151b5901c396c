/*
 * Each frame, stretches a LineRenderer's positions 0 and 1 between StartPoint and EndPoint, so the
 * line follows both transforms as they move.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class Rope : MonoBehaviour
{
    public Transform StartPoint;
    public Transform EndPoint;

    private LineRenderer _lineRenderer;

    void Start()
    {
        _lineRenderer = GetComponent<LineRenderer>();
    }

    void Update()
    {
        _lineRenderer.SetPosition(0, StartPoint.position);
        _lineRenderer.SetPosition(1, EndPoint.position);
    }
}
