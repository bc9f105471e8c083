/*
 * Animates one NGUI sprite as a drifting background particle. Repeating invokes run Move, Scale
 * and Alpha on fixed timers, while three self-restarting coroutines re-roll the direction, scale
 * step and alpha step every few seconds. When size or alpha bottoms out, RandomTween re-rolls
 * speed and steps and may swap the shape.
 */
using UnityEngine;
using System.Collections;

public class BG_Effect : MonoBehaviour {
    private Vector3 move;
    public UISprite uiSprite;

    private float moveSpeed = 0.05f;
    private float confusionTime = 1.5f;

    private float alphaRange;
    private float alphaRandomTime = 1.5f;
    private bool alphaBool;

    public int scaleRange;
    public float scaleRandomTime = 3f;    
    private bool scaleBool;
	// Use this for initialization
	void Start () {
        alphaBool = false;
        alphaRange = 0.1f;

        scaleBool = false;
        scaleRange = 3;

        RandomTween();
        ConfusionMove();
        ChangeScale();
        ChangeAlpha();

        InvokeRepeating("Scale", 0.05f, 0.09f);
        InvokeRepeating("Alpha", 0.09f, 0.09f);
        InvokeRepeating("Move", 0.01f, 0.01f);  //0.01초가 적당
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Move()
    {
        transform.position += move * moveSpeed * Time.deltaTime;
    }

    void Scale()
    {
        // Shrinks by scaleRange per tick until the width drops below 3, then grows until 16, where
        // both sides are pinned so an overshoot such as 15 + 2 = 17 is trimmed back.
        if (!scaleBool)
        {
            uiSprite.width -= scaleRange;
            uiSprite.height -= scaleRange;

            if (uiSprite.width < 3)
            {
                RandomTween();
                scaleBool = true;
            }
        }
        else
        {  
            uiSprite.width += scaleRange;
            uiSprite.height += scaleRange;

            if (uiSprite.width >= 16)
            {
                scaleBool = false;
                uiSprite.width = 16;
                uiSprite.height = 16;
            }
        }       
    }

    void ChangeScale()
    {
        StartCoroutine(ChangeScale_i());
    }

    private IEnumerator ChangeScale_i()
    {
        scaleRandomTime = Random.Range(1, 5);   //정수
        // Integer division: Random.Range(10, 30) yields 10 to 29, so scaleRange comes out as 1 or
        // 2.
        scaleRange = Random.Range(10, 30) / 10;
             
        yield return new WaitForSeconds(scaleRandomTime);
        // Starts a fresh coroutine for the next cycle, so this one ends after its wait and the
        // cycle repeats for the object's lifetime.
        ChangeScale();
        yield return null;
    }

    void Alpha()
    {
        if (!alphaBool)
        {     
            uiSprite.color -= new Color(0, 0, 0, alphaRange);

            // Alpha falls by 0.1 to 0.4 per tick until it is below 0.2, then rises until at least
            // 0.8, where the color is reset to white at 0.8 alpha.
            if (uiSprite.color.a < 0.2f)
            {
                RandomTween();
                alphaBool = true;
            }
        }
        else
        {
            uiSprite.color += new Color(0, 0, 0, alphaRange);

            if (uiSprite.color.a >= 0.8f)
            {
                alphaBool = false;
                uiSprite.color = new Color(1, 1, 1, 0.8f);
            }
        }       
    }

    void ChangeAlpha()
    {
        StartCoroutine(ChangeAlpha_i());
    }

    private IEnumerator ChangeAlpha_i()
    {
        alphaRandomTime = Random.Range(3, 5);
        alphaRange = Random.Range(1, 5) / 10f;
        
        yield return new WaitForSeconds(alphaRandomTime);
        ChangeAlpha();
        yield return null;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "BGTrigger")
        {
            // Snaps back to the parent's origin on touching the trigger, so particles that drift
            // far restart from there.
            gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        }        
    }

    public void ConfusionMove()
    {
        StartCoroutine(ConfusionMove_I());
    }

    private IEnumerator ConfusionMove_I()
    {
        confusionTime = Random.Range(10, 30) / 10f;
        // Each axis gets a value from -1 to 1, and each heading lasts 1.0 to 2.9 s.
        move = new Vector3(Random.Range(-10f, 10f) / 10f, Random.Range(-10f, 10f) / 10f, 0);
        
        yield return new WaitForSeconds(confusionTime);
        ConfusionMove();        
        yield return null;
    }
    
    private void RandomTween()
    {
        // Random.Range(1, 9) gives 1 to 8, so the speed is 0.01 to 0.08.
        moveSpeed = Random.Range(1, 9) / 100f;
        alphaRange = Random.Range(1, 5) / 10f;        
        scaleRange = Random.Range(10, 30) / 10;

        // Only a scaleRange of 1 passes, so about half the rolls swap the shape; Random.Range(1,
        // 7) gives 1 to 6, one per sprite name.
        if (scaleRange < 1.5)
        {
            int randomName = Random.Range(1, 7);
            if (randomName == 1)
            {
                uiSprite.spriteName = "Circle";
            }
            else if (randomName == 2)
            {
                uiSprite.spriteName = "Circle2";
            }
            else if (randomName == 3)
            {
                uiSprite.spriteName = "Square";
            }
            else if (randomName == 4)
            {
                uiSprite.spriteName = "Square2";
            }
            else if (randomName == 5)
            {
                uiSprite.spriteName = "Triangle";
            }
            else if (randomName == 6)
            {
                uiSprite.spriteName = "Triangle2";
            }
            
        }
    }
}
