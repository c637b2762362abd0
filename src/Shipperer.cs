/*
 * Runs a pool of ships that fly randomized copies of a shared waypoint path, fire pooled bullets
 * along their forward direction and sometimes leave pooled explosions where bullets expire. Start
 * must run first: it instantiates every bullet, explosion and ship once at a far-off rest position
 * and builds each ship's waypoints from the children of originWaypointTransform. FixedUpdate
 * launches idle ships in round-robin order after random delays and fires shots by each running
 * ship's rate, while Update moves, fades and retires bullets and times out explosions. Finished
 * pool members are parked at restPosition and reused through wrapping index cursors rather than
 * destroyed, and OnDestroy removes the easing group that every ship path is registered under.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shipperer : MonoBehaviour {
	public GameObject shipPrefab;
	public int howmany;
	public Transform originWaypointTransform;
	Transform[] originWaypoints;
	public int sceneDurationInSec;
	public float deltaPos;
	
	public float startDelayMin;
	public float startDelayMax;
	public int sameTimeMax;
	public float speedVar;
	public float depthDampener;
	
	public GameObject bulletPrefab;
	public float bulletLife;
	public float bulletDyingTime;
	public int totalBullets;
	public float bulletSpeed;
	public float shootRateMin;
	public float shootRateMax;
	public float randomPauseMax;
	
	public GameObject[] explosionPrefabs;
	public float destroyExplosionTimeout;
	public int randomBoom;
	public float explosionLife;
	
	float myStartWidth;
	float myEndWidth;
	
	/// <summary>
	/// Parking spot for idle ships, bullets and explosions; finished objects are moved here and
	/// reused later.
	/// </summary>
	Vector3 restPosition = new Vector3(-10000,0,10000);
	
	/// <summary>
	/// Per-ship state: its own waypoint copies, isRunning while its path easing is active, and the
	/// last shot time and current rate that gate shooting.
	/// </summary>
	public class ShipClass {
		public Transform shipTransform;
		public Transform[] waypoints;
		public bool isRunning;
		public float lastShootTime;
		public float currentRandomRate;
		public float currentRandomPause;
		
		public Easing myEasing;
		
	}
	
	/// <summary>
	/// currentLife counts seconds since launch and is reset only when the bullet retires; vv is the
	/// SmoothDamp velocity for the trail fade.
	/// </summary>
	public class BulletClass{
		public Transform bulletTransform;
		public TrailRenderer trailRenderer;
		public Vector3 direction;
		public bool isRunning;
		public bool isDying;
		public float currentLife;
		public float vv;

	}
	
	public class ExplosionClass{
		public Transform explosionTransform;
		public ParticleSystem[] myParticleSystems;
		public bool isRunning;
		public float currentLife;
		public	float vv;

	}
	
	
	public List<ShipClass> ships;
	public List<BulletClass> bullets;
	public List<ExplosionClass> explosions;
	/// <summary>
	/// Accumulates fixed-step time; once it exceeds currentDelaySpawnTime, a ship launch is
	/// attempted and both values are re-rolled.
	/// </summary>
	float elapsedFromLastSpawned;
	float currentDelaySpawnTime;
	
	/// <summary>
	/// Round-robin cursors into the three pools; each wraps back to 0 after its last slot.
	/// </summary>
	int currentSpawnedShipIndex;
	int currentSpawnedBulletIndex;
	int currentSpawnedExplosionIndex;
	
	bool debug;
	string ShipName;
	EvilGuiLabel debugText;
	
	
	void Start () {
		if(debug){
			debugText=EvilGuiLabel.create(@"debug","ciao",0,200);
		}
		
		
		
		//The point is create and position moving ships
		
		ships = new List<ShipClass>(howmany);
		bullets = new List<BulletClass>(totalBullets);
		explosions = new List<ExplosionClass>(totalBullets*explosionPrefabs.Length);
	
		//THIS IS THE GREAT NEED to avoid instantiation on the fly OTHERWISE PICKING UP Trail Renderer may have a glitch
		//for each bullet we need an explosion
		for(int i=0;i<totalBullets;i++){
			GameObject bulletObj = Instantiate(bulletPrefab,restPosition,Quaternion.identity) as GameObject;
			bulletObj.transform.parent = transform.parent;
			
			bulletObj.name = "bullet";
			BulletClass bc = new BulletClass();
			bc.bulletTransform = bulletObj.transform;
			TrailRenderer trail = bc.bulletTransform.GetComponent<TrailRenderer>();
			// Overwritten on each iteration, so the last bullet's trail widths are kept; myShoot
			// restores them because retiring a bullet sets both widths to 0.
			myStartWidth = trail.startWidth;
			myEndWidth = trail.endWidth;
			bc.trailRenderer = trail;
			bullets.Add(bc);
		}
		
		//THIS IS THE GREAT NEED to avoid instantiation on the fly
		//for each bullet we need an explosion
		if(explosionPrefabs.Length>0){
		for(int i=0;i<totalBullets;i++){
			ExplosionClass ex = new ExplosionClass();
			// The int overload of Random.Range excludes the upper bound, so prefabIndex is always in
			// range.
			int prefabIndex = Random.Range(0,explosionPrefabs.Length); //Jus BETWEEN !
			GameObject explosionObj = Instantiate(explosionPrefabs[prefabIndex],restPosition,Quaternion.identity) as GameObject;
			ex.myParticleSystems = explosionObj.GetComponentsInChildren<ParticleSystem>();
			// Explosions start inactive with stopped particles; mySpawnExplosion activates and
			// plays them.
			explosionObj.active = false;
			explosionObj.transform.parent = transform.parent;
			// The prefab index goes into the name, e.g. the second prefab gives its name followed
			// by "(1)".
			explosionObj.name = explosionPrefabs[prefabIndex].name+"("+prefabIndex+")";
				
			foreach(ParticleSystem pp in ex.myParticleSystems){
				pp.Stop();
			}
				
			ex.explosionTransform = explosionObj.transform;
			explosions.Add(ex);
		}
		}
		
		//THIS IS THE GREAT NEED			
		//Creating waypoints shared among the ships
		int waypointCount = originWaypointTransform.childCount;
		// Only a log entry is written here; Start keeps going with whatever children exist.
		if(waypointCount<2){Debug.Log("Shipperer waypoint error");}
		originWaypoints = new Transform[waypointCount];
		for(int k=0;k<originWaypointTransform.childCount;k++){
			originWaypoints[k]=originWaypointTransform.GetChild(k);
		}
		
	
		for(int i=0;i<howmany;i++){
			GameObject shipObj = Instantiate(shipPrefab,restPosition,Quaternion.identity) as GameObject;
			ShipName = shipPrefab.name;
			shipObj.transform.parent = transform.parent;
			
			shipObj.name = "ship";
			ShipClass sc = new ShipClass();
			sc.shipTransform = shipObj.transform;
			// Each ship gets its own array, the same length as originWaypoints, filled by
			// generateWaypointsForShip.
			sc.waypoints = new Transform[waypointCount];
			sc.currentRandomPause = Random.Range(0,randomPauseMax);
			sc.currentRandomRate = Random.Range(shootRateMin,shootRateMax);
			generateWaypointsForShip(sc);
			ships.Add(sc);
		}
		currentDelaySpawnTime = Random.Range(startDelayMin,startDelayMax);
	}
	
	
	/// <summary>
	/// Places the ship on its first waypoint and eases it along its path under the group name that
	/// OnDestroy removes. Both callbacks clear isRunning and park the ship, so FixedUpdate can
	/// launch it again; only the removal callback checks the transform for null.
	/// </summary>
	void startShip(ShipClass _sc){
		_sc.shipTransform.position = _sc.waypoints[0].position;
		
		_sc.myEasing = Easing.easePath(_sc.shipTransform,_sc.waypoints,80,"BATTLE_SHIPPERER_"+ShipName).alignPathWithSpeed(true).setOnEasingComplete(()=>{
			_sc.isRunning=false;
			_sc.shipTransform.position = restPosition;
		}).setOnEasingremoved((es)=>{
			_sc.isRunning=false;
		
			if(_sc.shipTransform!=null)
				_sc.shipTransform.position = restPosition;
		
		});
	}
	
	/// <summary>
	/// One depthFactor in [1, depthDampener] is drawn per ship, so all of its waypoints share the
	/// same depth scaling.
	/// </summary>
	void generateWaypointsForShip(ShipClass _ship){
		float depthFactor= Random.Range(1f,depthDampener);
		
		for(int i=0;i<_ship.waypoints.Length;i++){
			GameObject wp = new GameObject("Waypoint");
			wp.transform.parent = transform.parent;
			
			float ax = Random.Range(-deltaPos,deltaPos);
			float ay = Random.Range(-deltaPos,deltaPos);
			float az = Random.Range(-deltaPos,deltaPos);
			
			// An offset below 10 in magnitude is pushed outward by 10: 3 becomes 13, -4 becomes
			// -14 and 15 stays 15; Mathf.Sign(0) is 1, so 0 becomes 10.
			if(Mathf.Abs(ax)<10){ax+=10*Mathf.Sign(ax);} //ATTENZIONE QUESTO E' PERICOLOSO.. ENORME BALLA ALL' INIZIO!!
			if(Mathf.Abs(ay)<10){ay+=10*Mathf.Sign(ay);}
			if(Mathf.Abs(az)<10){az+=10*Mathf.Sign(az);}
			
			// The divisor applies to the sum, so an origin z of 50 with az 12 and depthFactor 2
			// gives (50+12)/2 = 31.
			wp.transform.position = new Vector3(ax+originWaypoints[i].position.x, 
												ay+originWaypoints[i].position.y,
												(az+originWaypoints[i].position.z)/depthFactor); 
			wp.transform.rotation = originWaypoints[i].transform.rotation;
			
			
			_ship.waypoints[i]=wp.transform;
		}
	}
	
	/// <summary>
	/// Tries only the bullet at the cursor; if it is still flying, nothing fires and lastShootTime
	/// stays put, so the ship retries on the next fixed step. The cursor advances either way, so
	/// that retry uses the next slot.
	/// </summary>
	void myShoot(ShipClass sc){
		
		if(bullets.Count<1){return;}
		
		if(!bullets[currentSpawnedBulletIndex].isRunning){
			sc.currentRandomRate = Random.Range(shootRateMin,shootRateMax);
		
			// Together with the re-rolled rate, this sets when FixedUpdate lets this ship shoot
			// again.
			sc.lastShootTime = Time.time;
			
			bullets[currentSpawnedBulletIndex].isRunning = true;
			bullets[currentSpawnedBulletIndex].isDying = false;
			bullets[currentSpawnedBulletIndex].direction = Vector3.Normalize(sc.shipTransform.forward);
			
			bullets[currentSpawnedBulletIndex].bulletTransform.position = sc.shipTransform.position;
			bullets[currentSpawnedBulletIndex].trailRenderer.enabled=true;
			bullets[currentSpawnedBulletIndex].trailRenderer.startWidth=myStartWidth;
			bullets[currentSpawnedBulletIndex].trailRenderer.endWidth=myEndWidth;
			
		} 
		currentSpawnedBulletIndex++;
		// Wraps on totalBullets, which matches bullets.Count as Start builds it.
		if(currentSpawnedBulletIndex>=totalBullets){currentSpawnedBulletIndex=0;}
	}
	
	
	void FixedUpdate () {
		
		elapsedFromLastSpawned+=Time.fixedDeltaTime;
		
		//Spawn new Dolorean!!!Groovy
		if(elapsedFromLastSpawned>currentDelaySpawnTime){
			elapsedFromLastSpawned=0;
			currentDelaySpawnTime = Random.Range(startDelayMin,startDelayMax);
			
			//LETS FORCE IT TO GIVE ENOUGH CHANCE TO A DEAD SHIP NOT TO RESTART IMMIDIATLY ON THE SAME ROAD>>USE Random!!!
			if((currentSpawnedShipIndex<ships.Count)&&(!ships[currentSpawnedShipIndex].isRunning)){
				ships[currentSpawnedShipIndex].isRunning=true;
				startShip(ships[currentSpawnedShipIndex]);
				
				currentSpawnedShipIndex++;
				if(currentSpawnedShipIndex>=howmany){currentSpawnedShipIndex=0;}
				
				// The int overload excludes the upper bound, so this has a 1 in (sameTimeMax+1)
				// chance; with sameTimeMax 2 the draw is 0, 1 or 2.
				if(Random.Range(0,sameTimeMax+1)==0){
					//SET ELAPSED FROM LAST SPAWN to a HIGH VALUE and the next frame a new shipment starts
					elapsedFromLastSpawned=999999;
				}
			}
			
			
		}
		
		
				
		for(int i=0;i<ships.Count;i++){
			ShipClass sc = ships[i];
			if(sc.isRunning){
				// lastShootTime starts at 0, so a ship's first shot waits until Time.time exceeds
				// its first rate.
				if((Time.time-sc.lastShootTime)>sc.currentRandomRate){myShoot(sc);}
			}
		}
		
		
	}
	
	/// <summary>
	/// Uses the same cursor scheme as myShoot: if the slot's explosion is still running, this
	/// explosion is skipped, but the cursor still advances, wrapping on totalBullets.
	/// </summary>
	void mySpawnExplosion(Vector3 _pos){
		
		if(explosions.Count<1){return;}
		
		if(!explosions[currentSpawnedExplosionIndex].isRunning){
			explosions[currentSpawnedExplosionIndex].isRunning = true;			
			//We are not stopping systems OF COURSE	WE BORROW INSTANCES.. JUS ON//OFF
			
			if(explosions[currentSpawnedExplosionIndex].explosionTransform != null){
				explosions[currentSpawnedExplosionIndex].explosionTransform.position = _pos;
				explosions[currentSpawnedExplosionIndex].explosionTransform.gameObject.active=true;
			}
			foreach(ParticleSystem pp in explosions[currentSpawnedExplosionIndex].myParticleSystems){
				if(pp!=null){pp.Play();}
			}
			
		} 
		currentSpawnedExplosionIndex++;
		if(currentSpawnedExplosionIndex>=totalBullets){currentSpawnedExplosionIndex=0;}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		// Builds one line per ship telling whether an easing has been assigned to it.
		if((debug)&&(ships!=null)){
			string easingStates = string.Empty;
			for(int i=0;i<ships.Count;i++){
				if(ships[i]!=null){
				if(ships[i].myEasing==null){
					easingStates += i + " NULL\n";
				}else{
				    easingStates += i + " ALIVE\n";
				}
				}
			} 
			debugText.setText(easingStates );
			
		}
		
		
		
		
		
		//Here we must manage bullets...
		for(int i=0;i<totalBullets;i++){
			if(bullets[i].isRunning){
				bullets[i].bulletTransform.position = bullets[i].bulletTransform.position + (bullets[i].direction * Time.deltaTime * bulletSpeed);
				bullets[i].currentLife+=Time.deltaTime;
				// With bulletLife 2 and bulletDyingTime 0.5, the bullet moves normally for 2 s,
				// keeps moving while its trail thins from 2 s to 2.5 s, and retires after 2.5 s.
				if(bullets[i].currentLife>bulletLife){
					bullets[i].isDying=true;
					bullets[i].trailRenderer.startWidth = Mathf.SmoothDamp(bullets[i].trailRenderer.startWidth,0,ref bullets[i].vv,bulletDyingTime*0.8f);
					if(bullets[i].currentLife>(bulletLife+bulletDyingTime)){
						//SPAWN AN EXPLOSION!
						if(Random.Range(0,randomBoom)==0){
							mySpawnExplosion(bullets[i].bulletTransform.position);
						}
						bullets[i].isDying=false;
						bullets[i].isRunning=false;
						bullets[i].trailRenderer.enabled=false;
						bullets[i].trailRenderer.startWidth=0;
						bullets[i].trailRenderer.endWidth=0;
						bullets[i].currentLife=0;
						bullets[i].bulletTransform.position = restPosition;
					}
				}
			}
			
			if((i<explosions.Count)&&(explosions[i].isRunning)){
				explosions[i].currentLife+=Time.deltaTime;
				// After explosionLife seconds the particles stop and the object is parked and
				// deactivated, which frees the slot for mySpawnExplosion.
				if(explosions[i].currentLife>explosionLife){
					explosions[i].isRunning=false;
					explosions[i].currentLife=0;
					foreach(ParticleSystem pp in explosions[i].myParticleSystems){
						if(pp!=null){pp.Stop();}
					}
					if(explosions[i].explosionTransform != null){
						explosions[i].explosionTransform.position = restPosition;
						explosions[i].explosionTransform.gameObject.active=false;
					}
				}
			}
			
		}
		
		
		
		
		
	}
	
	/// <summary>
	/// Uses the same group name as startShip; the removal callback's null check covers ships whose
	/// transforms are already gone.
	/// </summary>
	void OnDestroy(){
		EasingManager.removeEasingGroup(@"BATTLE_SHIPPERER_"+ShipName);
	}
	
}
