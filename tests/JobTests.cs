/*
 * Drives the game through Host.Run command strings and checks job handling: cancelling a job
 * against its fee, the route line drawn while a trailer is hitched, and the jobs-done count and
 * achievement unlocks when a trailer is detached. Each test seeds saved values through Level, runs
 * frames and clicks, then reads back Level, the truck and UI objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
	[Fact]
	public void CancellingAJobDropsTheTrailerAndTakesTheFee()
	{
		Level.SetMoney(1000);
		// Money 1000 minus the fee 400 gives the 600 asserted below; value, destination and fee
		// return to zero and jobs done rises from 0 to 1.
		Host.Run("trailerid=trailer1", "canceljob=400", "jobvalue=3000", "destcity=4", "frames:1", "pause.OnPress:true", "Stats_Btn.OnClick", "cancel_job.OnClick", "frames:1");
		Assert.Equal("none", Level.GetTrailerID());
		Assert.Equal(new[] { 0, 0, 600, 0, 1 }, new[] { Level.GetJobValue(), Level.GetDestCity(), Level.GetMoney(), Level.GetCancelJob(), Level.GetJobsDone() });
		Assert.False(Truck.trailerAttached || Exists("trailer1"));
		Assert.Equal("No job", Get<UILabel>("jobLabel").text);
		Assert.Equal("600$", Main.pauseMoney.text);
	}

	[Fact]
	public void CancelIsRefusedWithMoneyNotAboveTheFeeOrWithoutATrailer()
	{
		Level.SetMoney(400);
		// Money equal to the fee (400 against 400) is refused, so the fee must be strictly below
		// the money.
		Host.Run("trailerid=trailer1", "canceljob=400", "frames:1", "pause.OnPress:true", "cancel_job.OnClick");
		Assert.True(Active("NotEnoughPanel"));
		Assert.Equal("trailer1", Level.GetTrailerID());
		Assert.Equal(400, Level.GetMoney());
		// With 401 the money is enough, but the trailer is gone, so the refusal panel shows again
		// and the money stays.
		Level.SetMoney(401);
		Level.SetTrailerID("none");
		Host.Run("notenough_close.OnClick", "cancel_job.OnClick");
		Assert.True(Active("NotEnoughPanel"));
		Assert.Equal(401, Level.GetMoney());
	}

	[Fact]
	public void HitchedTrailerLinesTheTruckToTheDeliveryPointUntilDetached()
	{
		// Moving for two frames makes the route line start at the truck's minimap marker;
		// destination city 23, dock 1 ends it at delivery point 23.
		Host.Run("trailerid=trailer2", "destcity=23", "destdock=1", "frames:1", "velocity:3,0,0", "frames:2");
		Assert.Equal(Main.truck_pos_minimap.transform.position, Main.lineRenderer.GetPosition(0));
		Assert.Equal(Main.delivery_points[23].position, Main.lineRenderer.GetPosition(1));
		Host.Run("CarMain.DetachTrailer", "frames:1");
		Assert.False(Truck.trailerAttached || Main.minimap_delivery.gameObject.activeSelf);
		Assert.Null(Main.lineRenderer);
		Assert.Null(Truck.GetComponent<ConfigurableJoint>());
		Assert.Null(Main.truck_pos_minimap.GetComponent<LineRenderer>());
		Assert.Equal(1, Level.GetJobsDone());
		Assert.True(Logged("GPGSUnityPlugin.UnlockAchievement ACHIEVEMENT_ID_JOBS_1"));
	}

	[Fact]
	public void JobAchievementsUnlockAtEachThreshold()
	{
		int[] thresholds = { 1, 5, 10, 15, 20, 50, 100 };
		Host.Run("frames:1");
		for (int i = 0; i < thresholds.Length; i++)
		{
			// Starting one below each threshold makes the detach reach it; Skip(1) drops the first
			// entry the detach logs, and every unlock up to the current threshold is logged again,
			// so at 5 both 1 and 5 appear.
			Level.SetJobsDone(thresholds[i] - 1);
			StandIns.log.Clear();
			Host.Run("CarMain.DetachTrailer");
			Assert.Equal(thresholds.Take(i + 1).Select(t => "GPGSUnityPlugin.UnlockAchievement ACHIEVEMENT_ID_JOBS_" + t), StandIns.log.Skip(1));
		}
	}
}
