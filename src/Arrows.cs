/*
 * Moves the object named Ball while the pointer is over one of the four arrow buttons. Pointer
 * enter and exit set or clear one direction flag, chosen by this object's name, and Update moves
 * the ball along each flag that is set, every frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Arrows : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    GameObject Ball;

    public float Speed;

    bool goUp;
    bool goDown;
    bool goRight;
    bool goLeft;
    void Start()
    {
        // Found once at start, so the ball must already be in the scene; each arrow copy keeps its
        // own reference.
        Ball = GameObject.Find("Ball");
    }

    // Update is called once per frame
    void Update()
    {
        if (goUp)
        {
            // Translate moves in the ball's local space. Distance per frame is Speed times frame
            // time: Speed 2 at 0.02 s moves 0.04 units.
            Ball.transform.Translate(Vector3.up * Speed * Time.deltaTime);
        }
        if (goDown)
        {
            Ball.transform.Translate(Vector3.down * Speed * Time.deltaTime);
        }
        if (goRight)
        {
            Ball.transform.Translate(Vector3.right * Speed * Time.deltaTime);
        }
        if (goLeft)
        {
            Ball.transform.Translate(Vector3.left * Speed * Time.deltaTime);
        }

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The names carry the (Clone) suffix that Unity adds to Instantiate copies, matching the
        // names GameCNTR puts on the prefab before each copy. An object with any other name sets
        // no flag.
        switch (gameObject.name)
        {
            case "ArrowUp(Clone)":
                goUp = true;
                break;
            case "ArrowDown(Clone)":
                goDown = true;
                break;
            case "ArrowRight(Clone)":
                goRight = true;
                break;
            case "ArrowLeft(Clone)":
                goLeft = true;
                break;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Clears only the flag this arrow set on enter, so the ball stops as soon as the pointer
        // leaves.
        switch (gameObject.name)
        {
            case "ArrowUp(Clone)":
                goUp = false;
                break;
            case "ArrowDown(Clone)":
                goDown = false;
                break;
            case "ArrowRight(Clone)":
                goRight = false;
                break;
            case "ArrowLeft(Clone)":
                goLeft = false;
                break;
        }
    }
}
