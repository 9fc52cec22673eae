/*
 * Highlights one of three tab buttons at a time by recoloring its Image and Text. Each tab handler
 * first resets all three buttons to the normal colors through DeSelectAll and then gives its own
 * button the highlight colors, so exactly one button ends up highlighted.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeTabs : MonoBehaviour {
	public Color normalImageColor;
	public Color highlightImageColor;
	public Color normalTextColor;
	public Color highlightTextColor;

	public Image categoryBtnImage;
	public Text categoryBtnText;

	public Image progressBtnImage;
	public Text progressBtnText;

	public Image ownPuzzleBtnImage;
	public Text ownPuzzleBtnText;

	/// <summary>
	/// The bar always opens with the category tab highlighted.
	/// </summary>
	void Start(){
		CategoryTabClicked ();
	}

	public void DeSelectAll(){
		categoryBtnImage.color = normalImageColor;
		categoryBtnText.color = normalTextColor;

		progressBtnImage.color = normalImageColor;
		progressBtnText.color = normalTextColor;

		ownPuzzleBtnImage.color = normalImageColor;
		ownPuzzleBtnText.color = normalTextColor;
	}

	public void CategoryTabClicked(){
		DeSelectAll ();

		categoryBtnImage.color = highlightImageColor;
		categoryBtnText.color = highlightTextColor;
	}

	public void InProgressTabClicked(){
		DeSelectAll ();

		progressBtnImage.color = highlightImageColor;
		progressBtnText.color = highlightTextColor;
	}

	public void OwnPuzzleTabClicked(){
		DeSelectAll ();

		ownPuzzleBtnImage.color = highlightImageColor;
		ownPuzzleBtnText.color = highlightTextColor;
	}
}
