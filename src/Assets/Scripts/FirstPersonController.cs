/*
 * Drives the player object from input fields that other code sets. Each Update, on the
 * PhotonView's owner only, applies look rotation, counts down the stun timer, and then either
 * follows a carrier or walks, runs and jumps through a CharacterController. The blasted timer,
 * restrainer and m_Restrained decide which of these steps run. The public methods set those states
 * or apply power-ups.
 */
using System;
using System.Collections;
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
	[Serializable]
	public class FirstPersonController : MonoBehaviour
	{
		[SerializeField] private float m_WalkSpeed = 6f;
		[SerializeField] private float m_RunSpeed = 10f;
		[SerializeField] private float m_JumpSpeed = 10f;
		[SerializeField] private float m_StickToGroundForce = 10f;
		[SerializeField] private float m_GravityMultiplier = 2f;
		[SerializeField] private float m_RunTime = 5f;
		[SerializeField] private float m_RecoverTime = 10f;
		public MouseLook m_MouseLook = new MouseLook();

		public float xAxis;
		public float yAxis;
		public bool runButton;
		public bool jumpButton;
		public float energy = 1f;
		public bool haltInput;
		public bool allowTurning;
		/// <summary>
		/// Stun seconds. Above zero it counts down and blocks walking and jumping. Below zero it
		/// stops look and movement until isOwner or a stun method resets it.
		/// </summary>
		public float blasted;
		public bool isOwner;
		public bool hasCuffs;
		public GameObject restrainer;
		public Rigidbody heldRb;
		public string playerName;

		private CharacterController m_CharacterController;
		private Vector3 m_MoveDir = Vector3.zero;
		private bool m_Restrained;
		private bool m_UnlimitedStamina;
		private int m_MaxJumps = 1;
		private int m_JumpCount;

		public void Start()
		{
			m_CharacterController = GetComponent<CharacterController>();
			// For example, view ID 1001 without BabyStats gives Dad01001. RestrainHeld looks
			// objects up by such names.
			gameObject.name = (GetComponent<BabyStats>() ? "Baby" : "Dad") + GetComponent<PhotonView>().viewID.ToString("00000");
			UpdateControls();
		}

		public void Update()
		{
			if (!GetComponent<PhotonView>().isMine)
				return;
			if (isOwner)
			{
				isOwner = false;
				blasted = 0;
			}
			if (blasted > 0)
				blasted = Mathf.Max(blasted - Time.deltaTime, 0);
			if (restrainer && restrainer.GetComponent<DadItemTargeting>().heldBaby != gameObject)
				restrainer = null;

			if ((!haltInput || allowTurning) && blasted >= 0)
				m_MouseLook.LookRotation(transform, transform.GetChild(0));

			if (blasted < 0)
				return;
			// While carried, the object sits one unit in front of the holder's first child and
			// regains stamina, skipping its own movement.
			if (restrainer)
			{
				Transform holder = restrainer.transform.GetChild(0);
				transform.position = holder.position + holder.forward;
				energy = Mathf.Min(energy + Time.deltaTime / m_RecoverTime, 1);
				return;
			}

			Vector3 desiredMove = Vector3.zero;
			if (!haltInput && !m_Restrained && blasted == 0)
				desiredMove = Vector3.ClampMagnitude(transform.forward * yAxis + transform.right * xAxis, 1);

			// Energy drains from 1 to 0 in m_RunTime (5) seconds of running and refills in
			// m_RecoverTime (10) seconds. At 0, the speed falls back to walking.
			bool running = runButton && !hasCuffs && desiredMove != Vector3.zero;
			if (!running)
				energy = Mathf.Min(energy + Time.deltaTime / m_RecoverTime, 1);
			else if (!m_UnlimitedStamina)
				energy = Mathf.Max(energy - Time.deltaTime / m_RunTime, 0);
			float speed = running && energy > 0 ? m_RunSpeed : m_WalkSpeed;

			m_MoveDir.x = desiredMove.x * speed;
			m_MoveDir.z = desiredMove.z * speed;

			// The steady downward push keeps the controller on the ground between frames. Gravity,
			// doubled, builds only in the air.
			if (m_CharacterController.isGrounded)
			{
				m_MoveDir.y = -m_StickToGroundForce;
				m_JumpCount = 0;
			}
			else
				m_MoveDir += Physics.gravity * m_GravityMultiplier * Time.deltaTime;

			// Landing resets the count, so m_MaxJumps 3 allows three jumps per landing. A
			// jumpButton held true spends one jump per frame.
			if (jumpButton && !haltInput && !m_Restrained && blasted == 0 && m_JumpCount < m_MaxJumps)
			{
				m_MoveDir.y = m_JumpSpeed;
				m_JumpCount++;
			}

			m_CharacterController.Move(m_MoveDir * Time.deltaTime);
		}

		public void OnControllerColliderHit(ControllerColliderHit hit)
		{
			Rigidbody body = hit.collider.attachedRigidbody;
			// Pushes loose rigidbodies with a tenth of the controller's velocity, but not when
			// moving downward onto them.
			if (body == null || body.isKinematic || body == heldRb || hit.moveDirection.y < -0.3f)
				return;
			body.AddForce(m_CharacterController.velocity * 0.1f, ForceMode.Impulse);
		}

		public void UpdateControls()
		{
			// The saved sensitivity is doubled, so the default 1 gives 2. InvertMouseY set to 1
			// flips the vertical axis.
			m_MouseLook.XSensitivity = 2 * PlayerPrefs.GetFloat("MouseSensitivity", 1);
			m_MouseLook.YSensitivity = 2 * PlayerPrefs.GetFloat("MouseSensitivity", 1) * (PlayerPrefs.GetInt("InvertMouseY", 0) == 1 ? -1 : 1);
		}

		[PunRPC]
		public void SetName(string input)
		{
			playerName = input;
		}

		/// <summary>
		/// Each stun overwrites any time left: Trap gives 5 seconds, Tased 3, Stabbed and
		/// BallBlasted 1.
		/// </summary>
		public void Trap()
		{
			blasted = 5;
		}

		public void Tased()
		{
			blasted = 3;
		}

		public void Stabbed()
		{
			blasted = 1;
		}

		public void BallBlasted()
		{
			blasted = 1;
		}

		public void Restrain()
		{
			m_Restrained = true;
		}

		public void Unrestrain(Vector3 input)
		{
			m_Restrained = false;
			transform.position = input;
		}

		public void RestrainHeld(string input)
		{
			restrainer = GameObject.Find(input);
		}

		public void Drop(Vector3 input)
		{
			restrainer = null;
		}

		public void restoreStamina()
		{
			energy = 1;
		}

		public void unlimitedStamina()
		{
			m_UnlimitedStamina = true;
			energy = 1;
		}

		public void tripleBabyJump()
		{
			m_MaxJumps = 3;
		}

		public void boostSpeed()
		{
			// Compounds on each call: two calls give a walk speed of 6 × 1.5 × 1.5 = 13.5.
			m_WalkSpeed *= 1.5f;
			m_RunSpeed *= 1.5f;
		}

		public void bulkBabyUp()
		{
			transform.localScale *= 1.5f;
		}

		public IEnumerator EndGameFlyUp()
		{
			float timer = 0;
			while (timer < 5)
			{
				transform.position += Vector3.up * 2 * Time.deltaTime;
				timer += Time.deltaTime;
				yield return null;
			}
		}
	}
}
