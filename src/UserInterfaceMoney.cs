/*
 * Shows the saved money in a Text label, refreshing on every MoneyChanged event until destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UserInterfaceMoney : MonoBehaviour
{
	void Start()
	{
		UserInterface_MoneyChanged();

		UserInterface.MoneyChanged += new UserInterface.UserInterfaceHandler(UserInterface_MoneyChanged);
	}

	void UserInterface_MoneyChanged()
	{
		// Convert.ToInt32 rounds halves to even, so 2.5 shows as 2.
		GetComponent<Text>().text = Convert.ToInt32(UserInterface.Money).ToString();
	}

	void OnDestroy()
	{
		UserInterface.MoneyChanged -= new UserInterface.UserInterfaceHandler(UserInterface_MoneyChanged);
	}
}
