/*
 * Handles a release on a touch panel. During events it advances the event or the dialogue.
 * Otherwise it converts the screen point into a grid step relative to the player, moves the player
 * there, and flashes a cursor on that cell for one second. The conversion inverts the diamond
 * projection that LightCursor uses to place the cursor.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.EventSystems;

public class GetTouchPoint : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject focusCousor;

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // During an event, an Idle touch state moves to None before the extra event node runs; any
        // other event touch advances the text.
        if (SingletonMonoBehaviour<EventManager>.Instance.state == EventManager.eStatus.Event &&
          SingletonMonoBehaviour<EventManager>.Instance.touchState == EventManager.eTouchStatus.Idle)
        {
            SingletonMonoBehaviour<EventManager>.Instance.touchState = EventManager.eTouchStatus.None;
            SingletonMonoBehaviour<EventManager>.Instance.AdditionalRunEventNode();
            return;
        }
        else if (SingletonMonoBehaviour<EventManager>.Instance.state == EventManager.eStatus.Event)
        {
            SingletonMonoBehaviour<TalkManager>.Instance.NextTextForTouchPanel();
            return;
        }

        // Movement taps are ignored unless the joystick state is Normal or Down.
        if (SingletonMonoBehaviour<Player>.Instance.eJoyStickMoveState != Player.eJoyStickMove.Normal && SingletonMonoBehaviour<Player>.Instance.eJoyStickMoveState != Player.eJoyStickMove.Down)
        {
            return;
        }

        // Offsets are measured in pixels from the screen centre; the int division truncates for
        // odd sizes.
        float x = eventData.position.x - Screen.width / 2;
        float y = eventData.position.y - Screen.height / 2;
        // Screen.height / 10 is integer division. A height of 1000 gives a distance of 100 and a
        // half-width of 172. A tap 172 px right of centre then gives equation2 = 1 and equation1 =
        // -1, a step of (1, -1).
        float distance = (Screen.height / 10);
        float diamondWidthDiv2 = distance * 1.72f;
        float targetPosEquation1 = -((x / diamondWidthDiv2) + (y / distance));
        float targetPosEquation2 = (x / diamondWidthDiv2) - (y / distance);

        targetPosEquation2 = Mathf.RoundToInt(targetPosEquation2);
        targetPosEquation1 = Mathf.RoundToInt(targetPosEquation1);

        StartCoroutine(LightCursor(targetPosEquation2, targetPosEquation1));

        // equation2 is the x step and equation1 the y step.
        SingletonMonoBehaviour<Player>.Instance.PlayerMove(new Point2((int)targetPosEquation2, (int)targetPosEquation1));
    }

    IEnumerator LightCursor(float x, float y)
    {
        Point2 point = SingletonMonoBehaviour<Player>.Instance.mapObject.currentGridPosition;
        Point2 gPoint = new Point2((int)x + point.x, (int)y + point.y);
        float cursorX, cursorY;
        // Grid to world maps a cell to (x - y) * 1.72 across and -(x + y) down, so the step (1,
        // -1) from the origin lands at (3.44, 0).
        cursorX = -gPoint.y * 1.72f + gPoint.x * 1.72f;
        cursorY = -gPoint.y * 1f - gPoint.x * 1f;
        Vector2 cursorPosition = new Vector2(cursorX, cursorY);
        // A value of 0 picks selectHex, 100 and above picks selectHex3, and any other value picks
        // selectHex2.
        int massId = SingletonMonoBehaviour<MapManager>.Instance.LayerGetOnMapManager(gPoint);
        if (massId == 0)
        {
            GameObject g = Instantiate(SingletonMonoBehaviour<MapManager>.Instance.selectHex, cursorPosition, Quaternion.identity);
            g.tag = "destroy";
            yield return new WaitForSeconds(1f);
            Destroy(g);
        }
        else if (massId >= 100)
        {
            GameObject g = Instantiate(SingletonMonoBehaviour<MapManager>.Instance.selectHex3, cursorPosition, Quaternion.identity);
            g.tag = "destroy";
            yield return new WaitForSeconds(1f);
            Destroy(g);
        }
        else
        {
            GameObject g = Instantiate(SingletonMonoBehaviour<MapManager>.Instance.selectHex2, cursorPosition, Quaternion.identity);
            g.tag = "destroy";
            yield return new WaitForSeconds(1f);
            Destroy(g);
        }
    }
}
