<?php
// Picture code against robots for the generated pages: a random code kept in the session, drawn by
// captcha/captcha.php and compared with what the visitor typed.
define("EMA_CAPTCHA_LABEL", "Type the code in the picture");
define("EMA_CAPTCHA_WRONG", "The code from the picture does not match.");

function ema_captcha_new()
{
    $_SESSION["ema_captcha"] = substr(str_shuffle("ABCDEFGHJKLMNPQRSTUVWXYZ23456789"), 0, 5);
}

function ema_captcha_ok($typed)
{
    $ok = isset($_SESSION["ema_captcha"]) && strtoupper(trim($typed)) == $_SESSION["ema_captcha"];
    unset($_SESSION["ema_captcha"]);
    return $ok;
}
?>
