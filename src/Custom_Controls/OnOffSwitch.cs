namespace WelraTia.Custom_Controls
{
	public class OnOffSwitch : ImageCheckbox
	{
		public OnOffSwitch()
			: base()
		{
		}

		/// <summary>
		/// The themed images are read when the control is created, so the skin current at that
		/// moment is used.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			//the check must be added here to prevent the images from being
			//set in the form designer.  if this check was not here the resource
			//project file will contain new entries that will need to be removed
			// each time the designer is run otherwise.
			if (DesignUtils.IsInRuntimeMode(this))
			{
				CheckedImage = SkinManager.Instance.SwitchOn;
				UncheckedImage = SkinManager.Instance.SwitchOff;
			}
		}
	}
}
