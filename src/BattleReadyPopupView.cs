/*
 * Plain view holding the scene references the battle-ready mediator fills: header, chest sprite,
 * avatar container and template, and buttons.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using I2.Loc;
using DG.Tweening;

public class BattleReadyPopupView : View
{

    public tk2dUIItem btnBattle;
	public GameObject zombieListContent;
	public GameObject zombieAvaTemplate;
    public tk2dTextMesh lbHeader;
    public tk2dSprite rewardChestType;
    public tk2dUIItem btnNextWave;
    public tk2dUIItem btnPreviousWave;
}
