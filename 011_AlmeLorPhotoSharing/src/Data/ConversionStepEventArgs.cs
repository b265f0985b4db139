using System;
using Gardatra;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Provides data for the <see cref="ContactListConverter"/> events.
	/// </summary>
	public class ConversionStepEventArgs : EventArgs
	{
		/// <summary>
		/// Tells whether the event marks the start of a step, progress within it, or its end.
		/// </summary>
		private ConversionStep step;
		private Progress stepProgress;
		private Progress overallProgress;
		/// <summary>
		/// Null when the event is not about a single item.
		/// </summary>
		private object item;

		/// <summary>
		/// Creates a new instance of the <see cref="ConversionStepEventArgs"/> class.
		/// </summary>
		/// <param name="step">Specifies whether this is is the last ore the first step of the conversion.</param>
		/// <param name="stepProgress">Specifies the progess of the current step.</param>
		/// <param name="overallProgress">Specifies the progress of the whole conversion.</param>
		/// <param name="item">The item being converted, or <b>null</b> of this is not applicable.</param>
		public ConversionStepEventArgs(ConversionStep step, Progress stepProgress, Progress overallProgress, object item)
		{
			this.step = step;
			this.stepProgress = stepProgress;
			this.overallProgress = overallProgress;
			this.item = item;
		}

		/// <summary>
		/// The step the <see cref="ContactListConverter"/> reached.
		/// </summary>
		/// <returns>The step the <see cref="ContactListConverter"/> reached.</returns>
		public ConversionStep Step
		{
			get { return this.step; }
		}

		/// <summary>
		/// The progress of the current step.
		/// </summary>
		/// <returns>The progress of the current step.</returns>
		public Progress StepProgress
		{
			get { return this.stepProgress; }
		}

		/// <summary>
		/// The overall progress.
		/// </summary>
		/// <returns>The overall progress.</returns>
		public Progress OverallProgress
		{
			get { return this.overallProgress; }
		}

		/// <summary>
		/// The item being converted.
		/// </summary>
		/// <returns>The item being converted, or <b>null</b> of this is not applicable.</returns>
		public object Item
		{
			get { return this.item; }
		}
	}
}
