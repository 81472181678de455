/*
 * Lays out the on-screen buttons in pixels once the scene starts, then clears this object's own
 * GUI text after 25 seconds. Each named object is looked up with GameObject.Find, has its
 * transform zeroed by ResetPos, and then gets its pixelInset x and y from the screen size, so the
 * layout follows the resolution at start only. The three TdiceN buttons sit in a row near the
 * bottom centre. Dralator3 goes at the top left, and TGPlus, TFb and TTwiter stack down the right
 * edge.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ScreenInfo : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        GameObject oGame = null;
        // GameObject.Find returns null for a missing name, and ResetPos then throws, ending Start
        // before the remaining objects are placed and before the text is cleared.
        oGame = GameObject.Find("TdiceN1");
        this.ResetPos(oGame);
        // On an 800-pixel-wide screen the three insets start at x 310, 380 and 450, 70 pixels
        // apart, each 10 pixels above the bottom.
        int num = Screen.width / 2 - 90;
        Rect inset = oGame.guiTexture.pixelInset;
        float num2 = (float) num;
        inset.x = num2;
        Rect rect3 = oGame.guiTexture.pixelInset = inset;
        int num3 = 10;
        Rect rect4 = oGame.guiTexture.pixelInset;
        float num4 = (float) num3;
        rect4.y = num4;
        Rect rect5 = oGame.guiTexture.pixelInset = rect4;
        oGame = GameObject.Find("TdiceN2");
        this.ResetPos(oGame);
        int num5 = Screen.width / 2 - 20;
        Rect rect6 = oGame.guiTexture.pixelInset;
        float num6 = (float) num5;
        rect6.x = num6;
        Rect rect7 = oGame.guiTexture.pixelInset = rect6;
        int num7 = 10;
        Rect rect8 = oGame.guiTexture.pixelInset;
        float num8 = (float) num7;
        rect8.y = num8;
        Rect rect9 = oGame.guiTexture.pixelInset = rect8;
        oGame = GameObject.Find("TdiceN3");
        this.ResetPos(oGame);
        int num9 = Screen.width / 2 + 50;
        Rect rect10 = oGame.guiTexture.pixelInset;
        float num10 = (float) num9;
        rect10.x = num10;
        Rect rect11 = oGame.guiTexture.pixelInset = rect10;
        int num11 = 10;
        Rect rect12 = oGame.guiTexture.pixelInset;
        float num12 = (float) num11;
        rect12.y = num12;
        Rect rect13 = oGame.guiTexture.pixelInset = rect12;
        oGame = GameObject.Find("Dralator3");
        this.ResetPos(oGame);
        // A 480-pixel-high screen puts this inset at y 425, 55 pixels below the top edge and 5
        // from the left.
        int num13 = Screen.height - 50 - 5;
        Rect rect14 = oGame.guiTexture.pixelInset;
        float num14 = (float) num13;
        rect14.y = num14;
        Rect rect15 = oGame.guiTexture.pixelInset = rect14;
        int num15 = 5;
        Rect rect16 = oGame.guiTexture.pixelInset;
        float num16 = (float) num15;
        rect16.x = num16;
        Rect rect17 = oGame.guiTexture.pixelInset = rect16;
        oGame = GameObject.Find("TGPlus");
        this.ResetPos(oGame);
        int num17 = Screen.height - 40 - 15;
        Rect rect18 = oGame.guiTexture.pixelInset;
        float num18 = (float) num17;
        rect18.y = num18;
        Rect rect19 = oGame.guiTexture.pixelInset = rect18;
        // At 800 by 480 this gives x 755 and y 425. TFb follows at x 763, y 390, and TTwiter at x
        // 761, y 345, lower down the same edge.
        int num19 = Screen.width - 40 - 5;
        Rect rect20 = oGame.guiTexture.pixelInset;
        float num20 = (float) num19;
        rect20.x = num20;
        Rect rect21 = oGame.guiTexture.pixelInset = rect20;
        oGame = GameObject.Find("TFb");
        this.ResetPos(oGame);
        int num21 = Screen.height - 40 - 30 - 20;
        Rect rect22 = oGame.guiTexture.pixelInset;
        float num22 = (float) num21;
        rect22.y = num22;
        Rect rect23 = oGame.guiTexture.pixelInset = rect22;
        int num23 = Screen.width - 32 - 5;
        Rect rect24 = oGame.guiTexture.pixelInset;
        float num24 = (float) num23;
        rect24.x = num24;
        Rect rect25 = oGame.guiTexture.pixelInset = rect24;
        oGame = GameObject.Find("TTwiter");
        this.ResetPos(oGame);
        int num25 = Screen.height - 40 - 30 - 50 - 15;
        Rect rect26 = oGame.guiTexture.pixelInset;
        float num26 = (float) num25;
        rect26.y = num26;
        Rect rect27 = oGame.guiTexture.pixelInset = rect26;
        int num27 = Screen.width - 34 - 5;
        Rect rect28 = oGame.guiTexture.pixelInset;
        float num28 = (float) num27;
        rect28.x = num28;
        Rect rect29 = oGame.guiTexture.pixelInset = rect28;
        yield return new WaitForSeconds((float) 25);
        guiText.text = string.Empty;
    }

    /// <summary>
    /// Zeroing the transform's x and y anchors the GUI texture at the lower-left corner of the
    /// viewport, so the pixelInset values set in Start are pixel offsets from that corner; z is
    /// left unchanged.
    /// </summary>
    public virtual void ResetPos(GameObject OgameX)
    {
        int num = 0;
        Vector3 position = OgameX.guiTexture.transform.position;
        float num2 = (float) num;
        position.x = num2;
        Vector3 vector3 = OgameX.guiTexture.transform.position = position;
        int num3 = 0;
        Vector3 vector4 = OgameX.guiTexture.transform.position;
        float num4 = (float) num3;
        vector4.y = num4;
        Vector3 vector5 = OgameX.guiTexture.transform.position = vector4;
    }

    public virtual void Main()
    {
    }
}
