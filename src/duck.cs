using UnityEngine;

public class duck : MonoBehaviour
{
    Vector2 target = new Vector2(-4, -3.6f);
    public bool birdR;
    // Start is called before the first frame update
    void Start()
    {
        if(birdR)
        {
            target = new Vector2(4, -3f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector2.Distance(transform.position, target) < 0.05f)
        {
            transform.position = target;
            target.x = -target.x;
            transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);
        }
        transform.position = Vector2.MoveTowards(transform.position, target, Time.deltaTime);

    }
}
