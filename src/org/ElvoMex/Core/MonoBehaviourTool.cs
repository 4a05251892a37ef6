using System;
using System.Collections.Generic;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace org.ElvoMex.Core
{
	/// <summary>
	/// Base of the scripts: constructors add the actions that run in order at Unity's Awake, Start
	/// and OnDestroy, and Update runs the paths the tool has created.
	/// </summary>
	public class MonoBehaviourTool : MonoBehaviour
	{
		private readonly List<Action> _awakeActions = new();
		private readonly List<Action> _startActions = new();
		private readonly List<Action> _destroyActions = new();
		private readonly List<ActionPath> _paths = new();
		private SimpleModel _model;
		private FSM _fsm;

		/// <summary>
		/// The application model unless the tool sets its own.
		/// </summary>
		public SimpleModel Model
		{
			get => _model ?? GlobalModel.Instance;
			protected set => _model = value;
		}

		/// <summary>
		/// Setting it hands the FSM this tool's Model.
		/// </summary>
		public FSM Fsm
		{
			get => _fsm;
			protected set
			{
				_fsm = value;
				_fsm.Model = Model;
			}
		}

		protected void AddAwake(Action action) => _awakeActions.Add(action);
		protected void AddStart(Action action) => _startActions.Add(action);
		protected void AddDestroy(Action action) => _destroyActions.Add(action);

		private void Awake() => _awakeActions.ForEach(action => action());
		private void Start() => _startActions.ForEach(action => action());
		private void OnDestroy() => _destroyActions.ForEach(action => action());

		protected virtual void Update()
		{
			foreach (ActionPath path in _paths.ToArray())
			{
				path.DoUpdate(Time.deltaTime);
			}

			_paths.RemoveAll(path => path.IsFinished);
		}

		/// <summary>
		/// A new path that this tool's Update runs, from its start again when it ends if loop.
		/// </summary>
		public ActionPath CreateNewPath(bool loop)
		{
			var path = new ActionPath(loop);
			_paths.Add(path);
			return path;
		}
	}
}
