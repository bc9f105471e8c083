using UnityEngine;

public class BGTrigger : MonoBehaviour {

    private int numBGPanels = 4;    //배경의 개수
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Assumes the other collider is a BoxCollider; the cast throws for any other shape.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //배경이미지의 세로길이
        float backGroundHeight = ((BoxCollider)other).size.y;   

        // 충돌한 상대오브젝트를 해당 배경이미지의 세로길이*numBGPanels배 만큼의 거리를 이동                
        Vector3 pos = other.transform.position;
        // Moves the panel up by the whole stack of four panels, so it rejoins the top of the loop.
        pos.y += backGroundHeight * numBGPanels;

        other.transform.position = pos;
    }
}
