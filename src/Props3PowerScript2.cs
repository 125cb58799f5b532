/*
 * Animates a beam: the child sprite "background" stretches along x while the object flies from its
 * start toward targetTransform, cycles its sprite every few frames, then shrinks and fades before
 * applying PowerFlag to cubeScript. Update runs three phases in turn: flight while frames <
 * FLY_FRAMES, shrinking while _len > LEN_START, then arrival handling. FlyingPropsNum is
 * incremented only after Start confirms a target, and it is decremented on both exit paths.
 */
using UnityEngine;

public class Props3PowerScript2 : MonoBehaviour
{
    const float speed = 56;
    public Transform targetTransform;
    public GameCube cubeScript;
    public int cubeType;

    private UISprite _sprite;
    private int powerFalg;
    private int _frames;
    private float _targetX;
    private float _targetY;
    private int _output = 1;
    private const int FLY_FRAMES = 20; // 飞行的总帧数（frame）
    private const float OFFSET_SPEED = 16f;
    private float _speedFacter;
    private bool _checkDestroyTypeWallFlag;

    private const int MAX_LEN = 200; // 光线最长可达200 pixel
    private float _len;
    private const int LEN_SCALE_SPEED = 1000;
    private const int LEN_START = 1;
    private const int MAX_WIDTH = 100;

    private const int SPRITE_LOOP_FRAME_GAP = 3; // 3帧换一张icon

    private float distance; // 飞行的路线距离

    private Vector3 origPos;
    private int _frameIndex = 0;
    private int offsetDirectionX = 1;
    private int offsetDirectionY = 1;

    private Color _bodyColor = new Color(1, 1, 1, 1);
    private Color _trailColor = new Color(1, 1, 1, 1);
    private int _spriteIndex = 1;

    public bool CheckDestroyTypeWallFlag
    {
        get { return _checkDestroyTypeWallFlag; }
        set { _checkDestroyTypeWallFlag = value; }
    }

    public int PowerFlag
    {
        get { return powerFalg; }
        set { powerFalg = value; }
    }

    public int Output
    {
        get { return _output; }
        set { _output = value; }
    }

    public Color BodyColor
    {
        set { _bodyColor = value; }
    }

    public Color TrailColor
    {
        set { _trailColor = value; }
    }

    void Start()
    {
        _frames = 0;
        distance = 0;
        // Requires a child named "background" that carries a UISprite; Find returns null
        // otherwise.
        _sprite = transform.Find("background").GetComponent(typeof(UISprite)) as UISprite;
        _sprite.depth = MAX_LEN; // 动态设置视图的 Z 层级，level
        // The x scale starts at 1, matching LEN_START, so the beam grows from a length of 1.
        _sprite.transform.localScale = new Vector3(1, _sprite.transform.localScale.y, _sprite.transform.localScale.z);
        _len = LEN_START;
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 10);
        // Captured after the z shift in local space; the beam length is later measured from this
        // point.
        origPos = transform.localPosition;
        if (targetTransform == null)
        {
            // Disabling stops Update from running before the deferred Destroy. The counter has not
            // been incremented yet, so nothing needs to be decremented here.
            enabled = false;
            Destroy(gameObject);
            return;
        }
        Vector3 offsetXY = targetTransform.position - transform.position;
        if (offsetXY.x >= 0 && offsetXY.y >= 0)
        {
            offsetDirectionX = 0;
            offsetDirectionY = -1;
        }
        else if (offsetXY.x >= 0 && offsetXY.y < 0)
        {
            offsetDirectionX = -1;
            offsetDirectionY = 0;
        }
        else if (offsetXY.x < 0 && offsetXY.y >= 0)
        {
            offsetDirectionX = 1;
            offsetDirectionY = 0;
        }
        else
        {
            offsetDirectionX = 0;
            offsetDirectionY = 1;
        }
        GameEngine.GetInstance().FlyingPropsNum += 1;
    }

    void Update()
    {
        _frames++;
        _frameIndex++;
        // Every third frame advances the sprite index, capped at 3. Frame 3 switches to piece 2,
        // frame 6 switches to piece 3, and the sprite stays on piece 3 after that.
        if (_frameIndex % SPRITE_LOOP_FRAME_GAP == 0)
        {
            _spriteIndex++;
            if (_spriteIndex > 3)
                _spriteIndex = 3;
            _sprite.spriteName = "CubeSuperPowerPiece-" + _spriteIndex;
        }
        // The sprite cycling above runs even on the frame where a lost target ends the prop.
        if (targetTransform == null)
        {
            Destroy(gameObject);
            GameEngine.GetInstance().FlyingPropsNum -= 1;
            return;
        }
        if (_frames < FLY_FRAMES)
        {
            // Same linear homing as Props3PowerScript1: the divisor reaches 1 on frame 19, so the
            // prop lands on the target then.
            var offsetX = (targetTransform.position.x - transform.position.x) / (FLY_FRAMES - _frames);
            var offsetY = (targetTransform.position.y - transform.position.y) / (FLY_FRAMES - _frames);
            transform.position = new Vector3(transform.position.x + offsetX,
                                             transform.position.y + offsetY,
                                             transform.position.z);
            offsetX = transform.localPosition.x - origPos.x;
            offsetY = transform.localPosition.y - origPos.y;
            // This is the straight-line local distance from the start point. Clamping _len to it
            // keeps the beam from being longer than the path flown so far.
            distance = Mathf.Sqrt(offsetX * offsetX + offsetY * offsetY);
            if (_len < MAX_LEN)
            {
                // The beam grows by 1000 units per second, about 16.7 per frame at 60 fps, until
                // it reaches MAX_LEN or the flown distance.
                _len += LEN_SCALE_SPEED * Time.deltaTime;

                if (_len > distance) _len = distance;

                // The height rises by 1 per frame, from 100 - 19 = 81 on frame 1 to 99 on frame
                // 19.
                _sprite.transform.localScale = new Vector3(_len, MAX_WIDTH - (FLY_FRAMES - _frameIndex), _sprite.transform.localScale.z);
            }



        }
        else if (_len > LEN_START)
        {
            // The shrink phase removes 1000 units of length per second, 1 unit of height per frame
            // and 1 unit of alpha per second. Arrival is therefore delayed until the beam is back
            // to length 1; a 150-unit beam takes about 9 frames at 60 fps.
            _len -= LEN_SCALE_SPEED * Time.deltaTime;
            _sprite.transform.localScale = new Vector3(_len, _sprite.transform.localScale.y - 1f, _sprite.transform.localScale.z);
            _sprite.alpha -= Time.deltaTime;
        }
        else
        {
            // Reached at frame FLY_FRAMES directly if the beam never grew past length 1, for
            // example when the flown distance stays under 1.
            name = "unnamed";
            Destroy(gameObject);
            GameEngine.GetInstance().FlyingPropsNum -= 1;

            if (cubeScript != null)
            {
                cubeScript.DisplaySuperPowerLightAnim();
                // NORMAL and HYBRID share one branch, which picks HYBRID_PLUS or HYBRID with equal
                // odds, because Random.Range(1, 3) yields 1 or 2. BUTTERFLY clears GameEngine's
                // InvokeButterFlyCubeFlag before converting. Every conversion here passes false as
                // the second argument.
                switch (powerFalg)
                {
                    case GameCubeEnum.PWER_NORMAL:
                    case GameCubeEnum.PWER_HYBRID:
                        {
                            if (Random.Range(1, 3) == 1)
                            {
                                cubeScript.ChangeToPowerCube(GameCubeEnum.PWER_HYBRID_PLUS, false);
                            }
                            else
                            {
                                cubeScript.ChangeToPowerCube(GameCubeEnum.PWER_HYBRID, false);
                            }
                            break;
                        }
                    case GameCubeEnum.PWER_SPECIAL:
                        {
                            cubeScript.ChangeToPowerCube(GameCubeEnum.PWER_SPECIAL, false);
                            break;
                        }
                    case GameCubeEnum.PWER_GOLD:
                        {
                            cubeScript.ChangeToPowerCube(GameCubeEnum.PWER_GOLD, false);
                            break;
                        }
                    case GameCubeEnum.PWER_BUTTERFLY:
                        {
                            GameEngine.GetInstance().InvokeButterFlyCubeFlag = false;
                            cubeScript.ChangeToPowerCube(GameCubeEnum.PWER_BUTTERFLY, false);
                            break;
                        }
                    case SuperPowerButtonManager.SUPER_POWER_CLEAR:
                        {
                            break;
                        }
                    case GameCubeEnum.POWER_OUTPUT:
                        {
                            cubeScript.OutputNum += 1;
                            return;
                        }
                }
                // This prop only sets the flag; unlike the other props, it does not call
                // DestroyMeBySuperPower.
                cubeScript.PowerFruitsLiveOneStepFlag = true;
            }

        }
    }
}
