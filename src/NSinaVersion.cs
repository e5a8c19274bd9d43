/*
 * On start, hides the switch button on the Sina platform and shows it elsewhere, widening grid
 * cells to 125 or setting them to 100.
 */
using UnityEngine;

public class NSinaVersion : MonoBehaviour {

    public UIGrid _btnGrid;
    public GameObject _isSinaButton;				// （微博-糖城）切换控制

	void Start () {
        if (NManagerGame.IsSinaPlatform())				// 是否为微博版
        {
            _isSinaButton.SetActive(false);
            // The grid is optional, and without it only the button changes.
            if (_btnGrid != null)
            {
                _btnGrid.cellWidth = 125;
            }
        }
        else
        {
            _isSinaButton.SetActive(true);
            if (_btnGrid != null)
            {
                _btnGrid.cellWidth = 100;
            }
        }
	}
}
