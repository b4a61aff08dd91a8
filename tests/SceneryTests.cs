/*
 * Checks the world around the player: how the camera follows and stops, pausing, the parallax
 * layers and border pieces, removal of objects left behind the camera, the moon's return and
 * renderer sorting. The camera test zeroes the player's speeds so that it can place the player by
 * hand.
 */
using UnityEngine;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void CameraEasesAheadOfThePlayerAndStopsAtPauseAndAfterGameOver()
	{
		GameObject player = Session.Game();
		charactercontrolscript control = player.GetComponent<charactercontrolscript>();
		// With both speeds zero, the player stays where it is put, so the camera's target is
		// known: at player x 10 the camera settles at x 14.5, 4.5 ahead, and y does not change.
		control.fastvel = control.velx = 0f;
		Transform view = Camera.main.transform;
		float y = view.position.y;
		player.transform.position = new Vector3(10f, 2f, 0f);
		Host.Run(3f);
		Assert.Equal(14.5f, view.position.x, 2);
		Assert.Equal(y, view.position.y);

		// Pressing P toggles pause, seen as timeScale going to 0 and then back to 1.
		Input.PressKey(KeyCode.P);
		Host.Run(Host.Frame);
		Assert.Equal(0f, Time.timeScale);
		Input.PressKey(KeyCode.P);
		Host.Run(Host.Frame);
		Assert.Equal(1f, Time.timeScale);

		GameManager.Instance.PauseGame();
		player.transform.position = new Vector3(20f, 0f, 0f);
		Host.Run(1f);
		// While paused, the camera holds at 14.5 even though the player moved to 20; after the
		// obstacle hit it holds as well.
		Assert.Equal(14.5f, view.position.x, 2);
		GameManager.Instance.ResumeGame();
		Session.Hit(player, Session.Spawner.obstacle1);
		float x = view.position.x;
		player.transform.position = new Vector3(40f, 0f, 0f);
		Host.Run(1f);
		Assert.Equal(x, view.position.x);
	}

	[Fact]
	public void LayersMoveWithTheCameraByTheirFactorAndAPieceLeftBehindJumpsToItsPartnersEnd()
	{
		Session.Game();
		Transform view = Camera.main.transform, hills = GameObject.Find("hills_1").transform;
		float viewX = view.position.x, hillsX = hills.position.x;
		Host.Run(1f);
		// The hills layer moves half as far as the camera, checked to three decimals.
		Assert.Equal((view.position.x - viewX) * 0.5f, hills.position.x - hillsX, 3);
		Transform lower = GameObject.Find("lowerborder").transform, partner = GameObject.Find("lowerborder_1").transform;
		// Frames run until lowerborder leaves x -5, for at most 300 frames; it must then sit 15
		// past its partner.
		for (int i = 0; i < 300 && lower.position.x == -5f; i++) Host.Run(Host.Frame);
		Assert.Equal(partner.position.x + 15f, lower.position.x);
	}

	[Fact]
	public void WhatFallsFifteenBehindTheCameraIsRemovedAndTheMoonReturns()
	{
		Session.Game();
		Transform view = Camera.main.transform;
		// A ring 14 units behind the camera survives one frame but is removed within a second.
		GameObject ring = Host.Spawn(Session.Spawner.ring, view.position - new Vector3(14f, 0f, 0f));
		Host.Run(Host.Frame);
		Assert.True(ring != null);
		Host.Run(1f);
		Assert.True(ring == null);

		Transform moon = GameObject.Find("Moon").transform;
		moon.position = view.position - new Vector3(16f, 0f, 0f);
		Host.Run(Host.Frame);
		// The moon, placed 16 units behind the camera, comes back to within 0.5 of moonPos in one
		// frame.
		Assert.InRange(moon.position.x - GameObject.Find("moonPos").transform.position.x, -0.5f, 0.5f);
	}

	[Fact]
	public void ScoreTextsSortOnTheUILayerAndAllElseOnCharacter()
	{
		GameObject player = Session.Game();
		Renderer score = GameObject.Find("score").GetComponent<Renderer>(), body = player.GetComponent<Renderer>();
		Assert.Equal("UI", score.sortingLayerName);
		Assert.Equal("character", body.sortingLayerName);
		// The score text and the player both sort at order 3, but on different sorting layers.
		Assert.Equal(3, score.sortingOrder);
		Assert.Equal(3, body.sortingOrder);
	}
}
