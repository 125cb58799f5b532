/*
 * Shows a score label that shrinks by 1% each frame: its scale is 0.99^n after n frames, about
 * 0.55 after 60. The label text is refreshed every frame, so SetScore takes effect whenever it is
 * called. Start needs a child named "ScoreLabel" that carries a UILabel.
 */
using UnityEngine;

public class ScoreBulet : MonoBehaviour
{

    private int _score;
    private UILabel _scoreLabel;

    const float SCALE_STEP = 0.99f;
    private float scaleFactor;

    // Use this for initialization
    void Start()
    {
        _scoreLabel = transform.Find("ScoreLabel").GetComponent(typeof(UILabel)) as UILabel;
        scaleFactor = SCALE_STEP;
    }

    // Update is called once per frame
    void Update()
    {
        _scoreLabel.text = _score.ToString();
        transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
        scaleFactor *= SCALE_STEP;

    }

    public void SetScore(int v)
    {
        _score = v;
    }

    public int GetScore()
    {
        return _score;
    }

}
