/*
 * Carries one progress report from RawImage.Raw_Progress: the RawImageOperation running, and a
 * Progress built from the native total and current counts. Both values are fixed at construction.
 */
using System;

namespace Gardatra.Drawing.Raw
{
	public class RawOperationProgressEventArgs : EventArgs
	{
		private RawImageOperation operation;
		private Progress progress;
		
		internal RawOperationProgressEventArgs(RawImageOperation operation, Progress progress)
		{
			this.operation = operation;
			this.progress = progress;
		}
		
		public RawImageOperation Operation
		{
			get { return this.operation; }
		}
		
		public Progress Progress
		{
			get { return this.progress; }
		}
	}
}
