/*
 * Camera script for the GUI layer. After each render of its camera it looks up a GameObject by
 * name and calls Game.RenderAtlases. If that object or its Game is missing, this throws. Start
 * masks the culling layers and centers the camera on screen-size coordinates, using an extra
 * offset on three platforms.
 */
using UnityEngine;

public class GUICam : MonoBehaviour
{
    public Material alphaShiftMaterial;

    public void OnPostRender()
    {
        GameObject gameObject = GameObject.Find(A.DW.A(0x240f));
        Game game = gameObject.GetComponent<Game>();
        game.RenderAtlases();
    }

    public void Start()
    {
        base.camera.cullingMask &= A.EW.A(0xadcd);
        if ((((int) Application.platform == A.EW.A(0xadd1)) || ((int) Application.platform == A.EW.A(0xadd5))) || ((int) Application.platform == A.EW.A(0xadd9)))
        {
            base.transform.position = new Vector3((Stage.ScreenWidth / A.EW.A(0xaddd)) + A.EW.cgr(0xade1), (Stage.ScreenHeight / A.EW.A(0xade5)) - A.EW.cgr(0xade9), A.EW.cgr(0xaded));
        }
        else
        {
            base.transform.position = new Vector3((float) (Stage.ScreenWidth / A.EW.A(0xadf1)), (float) (Stage.ScreenHeight / A.EW.A(0xadf5)), A.EW.cgr(0xadf9));
        }
        // Orthographic size follows the screen height, so screen pixels map to world units at a
        // fixed scale.
        base.camera.orthographicSize = (float) (Stage.ScreenHeight / A.EW.A(0xadfd));
    }
}
