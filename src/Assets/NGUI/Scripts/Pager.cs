/*
 * Splits scroll items into fixed-size pages, keeps only the current page's items active, shows a
 * current/total label and calls back after each change. Setup must come first and resets to page
 * 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameKit;

public class Pager : MonoBehaviour
{
	[SerializeField]
	private LocalizedLabel currentPageLabel;

	[SerializeField]
	private UILabel totalPageLabel;

	[SerializeField]
	private int itemCountPerPage = 10;

	public int CurrentPage { get; private set; }

	private List<ScrollViewItem> items;

	private Action onPageChanged;

	private int pageCount;



	public void Setup(List<ScrollViewItem> items, Action onPageChanged)
	{
		this.items = items;
		this.onPageChanged = onPageChanged;

		CurrentPage = 1;
		SetPageCount (items.Count);
		UpdateView();
	}

	private void SetPageCount(int itemCount)
	{
		// Ceiling division: 25 items at 10 per page gives 2, then 3 for the remainder.
		pageCount = itemCount / itemCountPerPage;
		if (itemCount % itemCountPerPage > 0) 
		{
			pageCount ++;
		}
	}

	public void GoNextPage()
	{
        if (CurrentPage < pageCount){
	        CurrentPage ++;
		        UpdateView();
        }
	}

	public void GoPreviousPage()
	{
        if (CurrentPage > 1)
        {
	        CurrentPage --;
		        UpdateView();
        }
	
	}

	private void UpdateView()
	{
		if (pageCount == 0) 
		{
			// With no items CurrentPage is still 1, so the label is set directly.
			currentPageLabel.SetText("0/0");
		} 
		else 
		{
			currentPageLabel.SetText (string.Format("{0}/{1}", CurrentPage.ToString(), pageCount.ToString()));
		}
		// Page 2 at 10 per page keeps indices 10 to 19 active.
		int startIndex = (CurrentPage - 1) * itemCountPerPage;
		int endIndex = CurrentPage * itemCountPerPage;
		for (int i = 0; i < items.Count; i ++) 
		{
			items[i].gameObject.SetActive(i >= startIndex && i < endIndex);
		}

		onPageChanged.Invoke();
	}
}
