using UnityEngine;

public class codeItem: MonoBehaviour {

    public int stX;//toa do x
    public int stY;//toa do y
    public bool end;//click vao xong hieu ung ẩn
    public UISprite bg;
    public TweenScale[] scalde;

    void Start()
    {
        gameObject.transform.localScale = new Vector2(1, 1);
        end = false;
        bg.enabled = true;
        
    }

    void Update () {
        if(!codeOnetPikachu.instance.scaleItemfirstgame)
        {
            scalde[0].enabled = false;
            scalde[1].enabled = false;
            // Runs every frame while the flag is off, so any scale the tweens left behind is
            // undone.
            gameObject.transform.localScale = new Vector2(1, 1);
        }
        if(end)
        {
            gameObject.GetComponent<UISprite>().enabled = false;
            bg.enabled = false;
            // Cleared so the hiding runs once each time end is set.
            end = false;
        }
    }

    //bat su kien khi click vao nut
    public void OnClick()
    {
        codeOnetPikachu.instance.checkGame(gameObject);
    }
}
