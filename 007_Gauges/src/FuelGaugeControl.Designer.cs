namespace Gauges {
    sealed class FuelGaugeControl : DisplayBase {
        System.Drawing.Drawing2D.GraphicsPath framePath;

        CockpitPanelBase panel;
        bool wideLayout;
        bool configFault;
        bool centerTankLocked;

        bool imbalanceLatched;

        int[] tankWeights = new int[3];

        System.Drawing.Font font8_33 = new System.Drawing.Font(DisplayForm.DisplayFont, 8.33f, System.Drawing.GraphicsUnit.Pixel);
        System.Drawing.Font font12 = new System.Drawing.Font(DisplayForm.DisplayFont, 12f, System.Drawing.GraphicsUnit.Pixel);

        System.Drawing.Font font14 = new System.Drawing.Font(DisplayForm.DisplayFont, 14f, System.Drawing.GraphicsUnit.Pixel);
        System.Drawing.Font font6_6 = new System.Drawing.Font(DisplayForm.DisplayFont, 6.6f, System.Drawing.GraphicsUnit.Pixel);
        System.Drawing.Font font8 = new System.Drawing.Font(DisplayForm.DisplayFont, 8f, System.Drawing.GraphicsUnit.Pixel);
        System.Drawing.Font font14_6 = new System.Drawing.Font(DisplayForm.DisplayFont, 14.6f, System.Drawing.GraphicsUnit.Pixel);
        System.Drawing.Font font17 = new System.Drawing.Font(DisplayForm.DisplayFont, 17f, System.Drawing.GraphicsUnit.Pixel);

        System.Drawing.Font font6 = new System.Drawing.Font(DisplayForm.DisplayFont, 6f, System.Drawing.GraphicsUnit.Pixel);

        System.Drawing.Pen tickPen = new System.Drawing.Pen(System.Drawing.Brushes.White, 2f / 3f);
        System.Drawing.Pen bluePen = new System.Drawing.Pen(Palette.blue, 1f);

        System.Drawing.Brush labelBrush = Palette.blueBrush;

        public FuelGaugeControl(CockpitPanelBase panel, bool wideLayout) {
            this.panel = panel;

            DoubleBuffered = true;

            float height = 35f;
            float width = 100f;
            this.wideLayout = wideLayout;

            framePath = new System.Drawing.Drawing2D.GraphicsPath();

            framePath.AddLine(6, 5, width - 10, 5);
            framePath.AddArc(width - 10, 5, 8, 8, -90, 90);
            framePath.AddLine(width - 2, 13, width - 2, height - 6);
            framePath.AddArc(width - 10, height - 10, 8, 8, 0, 90);
            framePath.AddLine(width - 10, height - 2, 6, height - 2);
            framePath.AddArc(2, height - 10, 8, 8, 90, 90);
            framePath.AddLine(2, height - 6, 2, 9);
            framePath.AddArc(2, 5, 8, 8, 180, 90);
        }

        public bool IsConfigFault {
            get { return configFault; }
            set {
                if(configFault == value) return;

                configFault = value;

                needsRedraw = true;
            }
        }

        public bool IsCenterTankLocked {
            get { return false && centerTankLocked; }
            set {
                if(centerTankLocked == value) return;

                centerTankLocked = value;

                needsRedraw = true;
            }
        }

        public void UpdateWeights(int[] tankWeights) {
            bool changed = false;

            for(int i = 0; i < tankWeights.Length; i++) {
                if(this.tankWeights[i] != tankWeights[i]) {
                    changed = true;
                    break;
                }
            }

            this.tankWeights = tankWeights;

            if(changed) {
                if(WingImbalance > 453) {
                    imbalanceLatched = true;
                }
                else if(WingImbalance < 91) {
                    imbalanceLatched = false;
                }

                needsRedraw = true;
            }
        }

        void DrawTankDial(System.Drawing.Graphics g, float centerX, float centerY, BeldaLor.Weight quantity, BeldaLor.Weight capacity, string label, bool useKg, bool checkLow, bool showConfig, bool showImbalance) {
            bool isLow = checkLow && quantity.kg < 453;

            System.Drawing.Drawing2D.GraphicsState state = g.Save();

            g.TranslateTransform(centerX, centerY);
            g.RotateTransform(35);

            for(int i = 0; i < 11; i++) {
                g.DrawLine(tickPen, 16, 0, 20, 0);
                g.RotateTransform(-25);
            }

            System.Drawing.StringFormat labelFormat = new System.Drawing.StringFormat();

            labelFormat.Alignment = System.Drawing.StringAlignment.Center;
            labelFormat.LineAlignment = System.Drawing.StringAlignment.Near;

            System.Drawing.StringFormat valueFormat = new System.Drawing.StringFormat();

            valueFormat.Alignment = System.Drawing.StringAlignment.Far;
            valueFormat.LineAlignment = System.Drawing.StringAlignment.Far;

            g.Restore(state);

            System.Drawing.RectangleF unitsRect, thousandsRect;

            if(label == "CTR") {
                unitsRect = new System.Drawing.RectangleF(centerX - 5, centerY - 6, 20, 14);
                thousandsRect = new System.Drawing.RectangleF(centerX - 20, centerY - 6, 20, 14);
            }
            else {
                unitsRect = new System.Drawing.RectangleF(centerX - 7, centerY - 6, 20, 14);
                thousandsRect = new System.Drawing.RectangleF(centerX - 22, centerY - 6, 20, 14);
            }

            System.Drawing.RectangleF labelRect = new System.Drawing.RectangleF(centerX - 5, centerY - 13, 10, 7);
            System.Drawing.RectangleF warningRect = new System.Drawing.RectangleF(centerX - 11, centerY + 2, 22, 10);

            int rounded = (int)System.Math.Round(useKg ? quantity.kg : quantity.lbs);
            string unitsText = (rounded == 0 ? "0" : (rounded < 1000 ? rounded.ToString("000") : (rounded - (System.Math.Abs(rounded / 1000)) * 1000).ToString("000")));
            string thousandsText = (rounded < 1000 ? "" : (System.Math.Abs(rounded / 1000)).ToString());

            g.DrawString(unitsText, font12, (isLow || showImbalance ? Palette.orangeBrush : System.Drawing.Brushes.White), unitsRect, valueFormat);
            g.DrawString(thousandsText, font14, (isLow || showImbalance ? Palette.orangeBrush : System.Drawing.Brushes.White), thousandsRect, valueFormat);
            valueFormat.Alignment = System.Drawing.StringAlignment.Center;
            g.DrawString(label, font6, Palette.blueBrush, labelRect, labelFormat);

            string warning = null;

            if(isLow) {
                warning = "LOW";
            }
            else if(showConfig) {
                warning = "CONFIG";
            }
            else if(showImbalance) {
                warning = "IMBAL";
            }

            if(warning != null) {
                g.DrawString(warning, font6_6, Palette.orangeBrush, warningRect, valueFormat);
            }

            float sweep = (float)(250 * quantity.kg / capacity.kg);

            if(sweep > 1) {
                g.DrawArc(new System.Drawing.Pen((isLow || showImbalance ? Palette.orangeBrush : System.Drawing.Brushes.White), 2.5f), centerX - 19, centerY - 19, 38, 38, 145, sweep);
            }
        }

        void DrawDialLayout(System.Drawing.Graphics g) {
            bool useKg = DisplayForm.instance.GetSetupItemValue(ObdeTro.CockpitSetupItemsEnum.Fuel_increaseCapacity) == 0;
            float leftX = 25, rightX = 100f / 1.4f, centerX = (leftX + rightX) / 2f;
            float leftY = 80, rightY = 80;
            float centerY = 45;

            if(wideLayout) {
                centerY = 75;
                rightX = 100f * (15f / 14);
                centerX = (leftX + rightX) / 2f;
            }

            DrawTankDial(g, leftX, leftY, BeldaLor.Weight.fromKg(tankWeights[0]), BeldaLor.Weight.fromKg(3915), "1", useKg, true, false, ShowLeftImbalance);
            DrawTankDial(g, rightX, rightY, BeldaLor.Weight.fromKg(tankWeights[2]), BeldaLor.Weight.fromKg(3915), "2", useKg, true, false, ShowRightImbalance);
            DrawTankDial(g, centerX, centerY, BeldaLor.Weight.fromKg(tankWeights[1]), BeldaLor.Weight.fromKg(13000), "CTR", useKg, false, IsConfigFault, false);

            System.Drawing.StringFormat format = new System.Drawing.StringFormat();

            format.Alignment = System.Drawing.StringAlignment.Center;

            System.Drawing.RectangleF unitRect = new System.Drawing.RectangleF(centerX * 0.85f, wideLayout ? 85 : 61, wideLayout ? 22.5f : 15f, 15f);

            g.DrawString((useKg ? "FUEL KG" : "FUEL LB"), font6, Palette.blueBrush, unitRect, format);
        }

        int WingImbalance {
            get {
                return System.Math.Abs(tankWeights[0] - tankWeights[2]);
            }
        }

        bool ShowLeftImbalance {
            get {
                return !IsCenterTankLocked && tankWeights[0] < tankWeights[2] && imbalanceLatched;
            }
        }

        bool ShowRightImbalance {
            get {
                return !IsCenterTankLocked && tankWeights[0] > tankWeights[2] && imbalanceLatched;
            }
        }

        void DrawDigitalLayout(System.Drawing.Graphics g) {
            bool useKg = DisplayForm.instance.GetSetupItemValue(ObdeTro.CockpitSetupItemsEnum.Fuel_increaseCapacity) == 0;

            string title = "FUEL QTY-" + (useKg ? "KGS" : "LBS") + " x 1000";

            g.TranslateTransform(0, 48);
            g.DrawPath(bluePen, framePath);

            BeldaLor.Weight left = BeldaLor.Weight.fromKg(tankWeights[0]);
            BeldaLor.Weight center = BeldaLor.Weight.fromKg(tankWeights[1]);
            BeldaLor.Weight right = BeldaLor.Weight.fromKg(tankWeights[2]);

            bool leftLow = left.kg < 453;
            bool rightLow = right.kg < 453;

            float titleWidth = (g.MeasureString(title, font8).Width) + 100 / 10;

            float titleX = 50 - (titleWidth * 0.5f);

            System.Drawing.RectangleF titleRect = new System.Drawing.RectangleF(titleX, 0, titleWidth, 10);

            g.FillRectangle(Palette.tftBackgroundBrush, titleRect);

            System.Drawing.StringFormat format = new System.Drawing.StringFormat();

            format.Alignment = format.LineAlignment = System.Drawing.StringAlignment.Center;

            g.DrawString(title, font8, labelBrush, titleRect, format);

            System.Drawing.RectangleF valueRect = new System.Drawing.RectangleF(5, 6, 90, 28);

            format.Alignment = System.Drawing.StringAlignment.Near;

            g.DrawString(string.Format("{0:0.00}", (useKg ? left.kg : left.lbs) / 1000), font14_6, (leftLow || ShowLeftImbalance ? Palette.orangeBrush : System.Drawing.Brushes.White), valueRect, format);

            format.Alignment = System.Drawing.StringAlignment.Center;

            g.DrawString(string.Format("{0:0.00}", (useKg ? center.kg : center.lbs) / 1000), font14_6, (IsConfigFault ? Palette.orangeBrush : System.Drawing.Brushes.White), valueRect, format);

            format.Alignment = System.Drawing.StringAlignment.Far;

            g.DrawString(string.Format("{0:0.00}", (useKg ? right.kg : right.lbs) / 1000), font14_6, (rightLow || ShowRightImbalance ? Palette.orangeBrush : System.Drawing.Brushes.White), valueRect, format);

            g.DrawString("TOTAL", font8, labelBrush, 3, 41);

            double total = ((tankWeights[0] + tankWeights[1] + tankWeights[2]) / 1000d);

            g.DrawString(string.Format("{0:0.0}", (useKg ? total : BeldaLor.Weight.fromKg(total).lbs)), font17, System.Drawing.Brushes.White, 30f, 35f);

            if((leftLow || rightLow || ShowLeftImbalance || ShowRightImbalance || IsConfigFault)) {
                valueRect.X += 100f / 20;
                valueRect.Width -= 100f / 10;
                valueRect.Y -= 100f / 100;

                format.LineAlignment = System.Drawing.StringAlignment.Far;

                if(leftLow) {
                    format.Alignment = System.Drawing.StringAlignment.Near;
                    g.DrawString("LOW", font8, Palette.orangeBrush, valueRect, format);
                }
                else if(ShowLeftImbalance) {
                    format.Alignment = System.Drawing.StringAlignment.Near;
                    g.DrawString("IMBAL", font8, Palette.orangeBrush, valueRect, format);
                }

                if(IsConfigFault) {
                    format.Alignment = System.Drawing.StringAlignment.Center;
                    g.DrawString("CONFIG", font8, Palette.orangeBrush, valueRect, format);
                }

                if(rightLow) {
                    format.Alignment = System.Drawing.StringAlignment.Far;
                    g.DrawString("LOW", font8, Palette.orangeBrush, valueRect, format);
                }
                else if(ShowRightImbalance) {
                    format.Alignment = System.Drawing.StringAlignment.Far;
                    g.DrawString("IMBAL", font8, Palette.orangeBrush, valueRect, format);
                }
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            System.Drawing.Graphics g = e.Graphics;

            DisplayForm.instance.ApplyTextQuality(g);

            g.ScaleTransform(Width / (wideLayout ? 150f : 100f), Height / 100f);

            g.Clear(Palette.tftBackground);

            if(!wideLayout && DisplayForm.instance.GetSetupItemValue(ObdeTro.CockpitSetupItemsEnum.FUEL_Qty_DisplaySelect) == 0) {
                DrawDigitalLayout(g);
            }
            else {
                DrawDialLayout(g);
            }

            DrawOverlay(g, panel.GetOverlayState());
        }

    }
}
