/*
 * Drives a 2D bow aimed and drawn by dragging with the mouse, then launches an arrow on release.
 * Each frame while the game is Playing or Freeze, Update redraws the string; a press either
 * pauses, if it lands on a "pause"-tagged collider, or starts a drag. On the first drag frame
 * prepareArrow spawns an arrow, and later frames rotate the bow and pull the string by the drag
 * distance. Release hands that pull to fire, which launches the arrow, then a coroutine turns the
 * bow back and re-enables firing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bowAndarrow : MonoBehaviour
{
    private LineRenderer lineRender;
    /// <summary>
    /// Pull strength in the range 0 to 1; it is static, so it is shared by every bow and reset to
    /// zero in Start.
    /// </summary>
    public static float length;
    public Transform bowStartPoint;
    public Transform bowEndPoint;
    public Transform bowMiddlePos;
    public Transform stringPullout;
    public GameObject arrowPrefab;
    GameObject arrow;
    public enum Direction { Right, Left, Up}
    Vector3 initialRotation;

    private bool canFire = true;

    private bool drag;
    private Vector3 offSet;
    private float posX;
    private float posY;
    Vector2 mouseintialPos;

    // Start is called before the first frame update
    void Start()
    {
        lineRender = GetComponent<LineRenderer>();
        initialRotation = transform.eulerAngles;
        length = 0;
    }

    private void GenerateArrow()
    {
        arrow = Instantiate(arrowPrefab);
        arrow.transform.SetParent(transform);
        arrow.transform.position = stringPullout.position;
        // Shifts the arrow 1.35 units along the bow's local x from the string point, so it rests
        // across the bow.
        arrow.transform.localPosition += Vector3.right * 1.35f;
        arrow.transform.rotation = stringPullout.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance.gamestate == GameState.Playing || GameManager.instance.gamestate == GameState.Freeze)
        {
            drawBowString();

            if(Input.GetMouseButtonDown(0) && canFire)
            {
                if(pause())
                {
                    GameManager.instance.gamestate = GameState.Pause;
                }
                else
                {
                    drag = true;
                    // Blocks new shots until rotate has returned the bow to its starting angle.
                    canFire = false;
                }
            }
            if (drag)
            {
                prepareArrow();
            }
            else
            {
                // When not dragging, the string springs back toward the bow's middle at 5 units
                // per second.
                stringPullout.position = Vector3.MoveTowards(stringPullout.position, bowMiddlePos.position, Time.deltaTime * 5f);
            }
            if (Input.GetMouseButtonUp(0))
            {
                drag = false;
                offSet = Vector3.zero;
                fire();
            }
        }
    }

    bool pause()
    {
        if(Input.GetMouseButtonDown(0))
        {
            Vector2 ray = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Casts from the clicked world point over 0.5 units; only the first hit is checked for
            // the "pause" tag.
            RaycastHit2D[] hit = Physics2D.RaycastAll(ray, ray, 0.5f);
            if (hit.Length > 0)
            {
                RaycastHit2D touch = hit[0];
                if (touch.transform != null && touch.transform.tag == "pause")
                {
                    return true;
                }
            }
        }
        return false;
    }

    void mouseDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 ray = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D[] hit = Physics2D.RaycastAll(ray, ray, 0.5f);
            if (hit.Length > 0)
            {
                RaycastHit2D touch = hit[0];
                if(touch.transform != null && touch.transform == transform)
                {
                    drag = true;
                }
            }
        }
    }

    private void fire()
    {
 
        if (arrow != null)
        {
            Rigidbody rb = arrow.AddComponent<Rigidbody>();
            // VelocityChange sets speed directly: the bow's local right times 40 times length, so
            // a half pull (0.5) gives 20 units per second.
            rb.AddForce((Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z)) * new Vector3(40, 0) * length), ForceMode.VelocityChange);
            // Unparenting lets the arrow fly free, and clearing the field means a later release
            // without a new drag launches nothing.
            arrow.transform.parent = null;
            arrow = null;
        }
        StartCoroutine(rotate());
 
    }
  
    IEnumerator rotate()
    {
        yield return new WaitForSeconds(0.2f);
        while (transform.eulerAngles.z != initialRotation.z)
        {
            transform.eulerAngles = Vector3.MoveTowards(transform.eulerAngles, initialRotation, (Time.deltaTime * 360f));
            yield return null;
        }
        canFire = true;
    }

    public void drawBowString()
    {
        lineRender.SetPosition(0, bowStartPoint.localPosition);
        lineRender.SetPosition(1, stringPullout.localPosition);
        lineRender.SetPosition(2, bowEndPoint.localPosition);
    }


    public void prepareArrow()
    {
        // A zero offSet marks the first frame of a drag; it is reset on mouse release, so each
        // drag spawns one arrow.
        if(offSet == Vector3.zero)
        {
            offSet = transform.position - getMousePosition();
            mouseintialPos = getMousePosition();
            GenerateArrow();
        }
        else
        {
            Vector2 currentPos = getMousePosition();
            // Aim points from the current mouse back to the press point, so pulling left aims
            // right: a drag from (0,0) to (-3,0) gives angle 0 and length 1.
            Vector2 dir = new Vector2(mouseintialPos.x - currentPos.x, mouseintialPos.y - currentPos.y);
            float angle = (Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
            transform.eulerAngles = new Vector3(0, 0, angle);

            length = dir.magnitude / 3;
            length = Mathf.Clamp(length, 0, 1);
            // The string's local x runs from -0.44 with no pull to -1.44 at full pull.
            stringPullout.localPosition = new Vector3(-(.44f + length), stringPullout.transform.localPosition.y, 2);

            Vector3 arrowPos = arrow.transform.localPosition;
            arrowPos.x = bowMiddlePos.localPosition.x - length;
            arrow.transform.localPosition = arrowPos + Vector3.right * 1.35f;
        }
    }

    private void Draw()
    {
        Vector3 mousePos = getMousePosition();
        posX = mousePos.x;
        posY = mousePos.y;
        Vector2 dir = new Vector2(transform.position.x - posX, transform.position.y - posY);
        float angle = (Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
        transform.eulerAngles = new Vector3(0, 0, angle);
        length = dir.magnitude / 3;
        length = Mathf.Clamp(length, 0, 1);
        Vector3 arrowPos = arrow.transform.localPosition;
        arrowPos.x = bowMiddlePos.localPosition.x - length;
        arrow.transform.localPosition = arrowPos + Vector3.right * 1.6f;
    }

    Vector3 getMousePosition()
    {
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
        mousePos = Camera.main.ScreenToWorldPoint(mousePos);
        // Matching the bow's z keeps mouse-to-bow distances in the 2D plane.
        mousePos.z = transform.position.z;
        return mousePos;
    }
}
